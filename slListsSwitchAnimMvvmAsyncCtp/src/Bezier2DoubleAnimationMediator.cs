/*
 * Moves a TranslateTransform along the cubic Bezier held in AnimBezier as Zero2OneValue changes,
 * so animating a single double drives a two-dimensional motion. Each change evaluates the curve at
 * the new value and writes the resulting point straight into Target's X and Y. Target and
 * AnimBezier must both be set before Zero2OneValue changes, because the callback reads both
 * without checking.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class Bezier2DoubleAnimationMediator : FrameworkElement
    {
        public static readonly DependencyProperty Zero2OneValueProperty =
            DependencyProperty.Register("Zero2OneValue", typeof(double), typeof(Bezier2DoubleAnimationMediator), new PropertyMetadata(0.0, Zero2OneValueChanged));
        public double Zero2OneValue
        {
            get { return (double)GetValue(Zero2OneValueProperty); }
            set { SetValue(Zero2OneValueProperty, value); }
        }


        #region BEzier-Animation
        /// <summary>
        /// Runs only when the value really changes; the default of 0 does not trigger it, so Target
        /// keeps its own position until the first animated value arrives.
        /// </summary>
        private static void Zero2OneValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            double newValue = (double)e.NewValue;
            Bezier2DoubleAnimationMediator mediator = obj as Bezier2DoubleAnimationMediator;
            Point p = GetBezierPoint(newValue, mediator.AnimBezier.Point0, mediator.AnimBezier.Point1,
                mediator.AnimBezier.Point2, mediator.AnimBezier.Point3);
            mediator.Target.X = p.X;
            mediator.Target.Y = p.Y;
        }

        /// <summary>
        /// Evaluates the curve in polynomial form, c·t³ + b·t² + a·t + p0, on each axis. Example:
        /// p0 (0,0), p1 (0,50), p2 = p3 = (100,50), t = 0.5 gives x = −25 + 75 = 50 and y = 6.25 −
        /// 37.5 + 75 = 43.75. Values of t outside 0 to 1 extend the curve past its endpoints.
        /// </summary>
        private static Point GetBezierPoint(double t, Point p0, Point p1, Point p2, Point p3)
        {
            double ax = 3 * (p1.X - p0.X);
            double bx = 3 * (p2.X - p1.X) - ax;
            double cx = p3.X - p0.X - ax - bx;
            double ay = 3 * (p1.Y - p0.Y);
            double by = 3 * (p2.Y - p1.Y) - ay;
            double cy = p3.Y - p0.Y - ay - by;

            double tCubed = t * t * t;
            double tSquared = t * t;

            double xResult = cx * tCubed + bx * tSquared + ax * t + p0.X;
            double yResult = cy * tCubed + by * tSquared + ay * t + p0.Y;

            return new Point(xResult, yResult);
        }
        #endregion

        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register("Target", typeof(TranslateTransform), typeof(Bezier2DoubleAnimationMediator), null);
        public TranslateTransform Target
        {
            get { return (TranslateTransform)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        public static readonly DependencyProperty AnimBezierProperty =
            DependencyProperty.Register("AnimBezier", typeof(AnimatableBezier), typeof(Bezier2DoubleAnimationMediator),
                new PropertyMetadata(null));
        public AnimatableBezier AnimBezier
        {
            get { return (AnimatableBezier)GetValue(AnimBezierProperty); }
            set { SetValue(AnimBezierProperty, value); }
        }


    }
}
