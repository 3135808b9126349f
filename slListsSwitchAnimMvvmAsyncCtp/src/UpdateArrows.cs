/*
 * Trigger action that places two ArrowPath elements between FivePlayerToBench's item in lbFive and
 * BenchPlayerToFive's item in lbBench, then shows both. It finds each player's item container and
 * takes its top-left corner relative to ParentGrid. From those corners and the item sizes it
 * derives the arrows' drawing points, and from the bare corners their movement points. The second
 * arrow reuses the first one's drawing points swapped, so the two point in opposite directions.
 * All seven properties must be set, and both containers must already be generated when the trigger
 * fires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Interactivity;
using ViewModelLib;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class UpdateArrows : TriggerAction<DependencyObject>
    {
        // behaviors require the seemingly useless void parameter to be useable in Blend's Store UI
        // Here we will hand over properties that cannot be found following the tree upwards, because
        // they are defined inside other user controls.
        public static readonly DependencyProperty ParentGridProperty =
            DependencyProperty.Register("ParentGrid", typeof(Grid), typeof(UpdateArrows), null);
        /// <summary>
        /// Every computed point is expressed in this grid's coordinates, so the arrows should be
        /// drawn in a space that matches it.
        /// </summary>
        public Grid ParentGrid
        {
            get { return (Grid)GetValue(ParentGridProperty); }
            set { SetValue(ParentGridProperty, value); }
        }

        public static readonly DependencyProperty lbFiveProperty =
            DependencyProperty.Register("lbFive", typeof(ListBox), typeof(UpdateArrows), null);
        public ListBox lbFive
        {
            get { return (ListBox)GetValue(lbFiveProperty); }
            set { SetValue(lbFiveProperty, value); }
        }

        public static readonly DependencyProperty lbBenchProperty =
            DependencyProperty.Register("lbBench", typeof(ListBox), typeof(UpdateArrows), null);
        public ListBox lbBench
        {
            get { return (ListBox)GetValue(lbBenchProperty); }
            set { SetValue(lbBenchProperty, value); }
        }

        public static readonly DependencyProperty FivePlayerToBenchProperty =
            DependencyProperty.Register("FivePlayerToBench", typeof(Player), typeof(UpdateArrows), null);
        public Player FivePlayerToBench
        {
            get { return (Player)GetValue(FivePlayerToBenchProperty); }
            set { SetValue(FivePlayerToBenchProperty, value); }
        }

        public static readonly DependencyProperty BenchPlayerToFiveProperty =
            DependencyProperty.Register("BenchPlayerToFive", typeof(Player), typeof(UpdateArrows), null);
        public Player BenchPlayerToFive
        {
            get { return (Player)GetValue(BenchPlayerToFiveProperty); }
            set { SetValue(BenchPlayerToFiveProperty, value); }
        }


        public static readonly DependencyProperty ToBenchArrowProperty =
            DependencyProperty.Register("ToBenchArrow", typeof(ArrowPath), typeof(UpdateArrows), null);
        public ArrowPath ToBenchArrow
        {
            get { return (ArrowPath)GetValue(ToBenchArrowProperty); }
            set { SetValue(ToBenchArrowProperty, value); }
        }

        public static readonly DependencyProperty ToFiveArrowProperty =
            DependencyProperty.Register("ToFiveArrow", typeof(ArrowPath), typeof(UpdateArrows), null);
        public ArrowPath ToFiveArrow
        {
            get { return (ArrowPath)GetValue(ToFiveArrowProperty); }
            set { SetValue(ToFiveArrowProperty, value); }
        }

        /// <summary>
        /// ContainerFromItem yields null when no container exists for the player, and the next line
        /// would then fail, so the trigger should fire only after both lists show their items.
        /// Example: an lbFive item at (10,40) and an lbBench item at (300,60), each 150×30, give
        /// ToBenchArrow a drawing start of (180,55) and an end of (280,75).
        /// </summary>
        protected override void Invoke(object parameter)
        {
            ListBoxItem lbiFive = lbFive.ItemContainerGenerator.ContainerFromItem(FivePlayerToBench) as ListBoxItem;
            Point lbiFiveGridRelativePos = lbiFive.TransformToVisual(ParentGrid).Transform(new Point(0.0, 0.0));

            ListBoxItem lbiBench = lbBench.ItemContainerGenerator.ContainerFromItem(BenchPlayerToFive) as ListBoxItem;
            Point lbiBenchGridRelativePos = lbiBench.TransformToVisual(ParentGrid).Transform(new Point(0.0, 0.0));

            ToBenchArrow.DrawingStartPoint = new Point(lbiFiveGridRelativePos.X + lbiFive.ActualWidth + 20.0, 
                                                       lbiFiveGridRelativePos.Y + lbiFive.ActualHeight / 2);
            ToBenchArrow.DrawingEndPoint = new Point(lbiBenchGridRelativePos.X - 20.0,
                                                       lbiBenchGridRelativePos.Y + lbiBench.ActualHeight / 2);
            // Each assignment fires CreatePathData on the receiving arrow, so each arrow's outline
            // is rebuilt twice here, the first time with a stale end.
            ToFiveArrow.DrawingStartPoint = ToBenchArrow.DrawingEndPoint;
            ToFiveArrow.DrawingEndPoint = ToBenchArrow.DrawingStartPoint;

            // Movement uses the raw corners, not the offset drawing points, so a follower moves
            // corner to corner. Example above: ToBenchArrow's curve runs from (10,40) through the
            // control point (10,60) to (300,60).
            ToBenchArrow.MovementStartPoint = lbiFiveGridRelativePos;
            ToBenchArrow.MovementEndPoint = lbiBenchGridRelativePos;
            ToFiveArrow.MovementStartPoint = lbiBenchGridRelativePos;
            ToFiveArrow.MovementEndPoint = lbiFiveGridRelativePos;

            // Nothing here hides the arrows again, so they stay visible after later invokes.
            ToBenchArrow.Visibility = Visibility.Visible;
            ToFiveArrow.Visibility = Visibility.Visible;
        }
    }
}
