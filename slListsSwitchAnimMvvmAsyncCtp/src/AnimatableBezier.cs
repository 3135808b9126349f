/*
 * Holds the four control points of a cubic Bezier curve as dependency properties, so the curve can
 * be set and read through the property system. ArrowPath builds one from its movement points, and
 * Bezier2DoubleAnimationMediator evaluates it to move a transform. Every point starts at the
 * origin, so an untouched curve collapses to a single point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    /// <summary>
    /// Deriving from DependencyObject rather than an element lets these points hold property-system
    /// values without becoming part of the visual tree.
    /// </summary>
    public class AnimatableBezier : DependencyObject
    {
        /// <summary>
        /// Point0 is where the curve starts (parameter 0) and Point3 where it ends (parameter 1);
        /// Point1 and Point2 only pull the curve and are not passed through in general.
        /// </summary>
        public static readonly DependencyProperty Point0Property =
            DependencyProperty.Register("Point0", typeof(Point), typeof(AnimatableBezier),
                new PropertyMetadata(new Point(0.0, 0.0)));
        public Point Point0
        {
            get { return (Point)GetValue(Point0Property); }
            set { SetValue(Point0Property, value); }
        }

        public static readonly DependencyProperty Point1Property =
            DependencyProperty.Register("Point1", typeof(Point), typeof(AnimatableBezier),
                new PropertyMetadata(new Point(0.0, 0.0)));
        public Point Point1
        {
            get { return (Point)GetValue(Point1Property); }
            set { SetValue(Point1Property, value); }
        }

        public static readonly DependencyProperty Point2Property =
            DependencyProperty.Register("Point2", typeof(Point), typeof(AnimatableBezier),
                new PropertyMetadata(new Point(0.0, 0.0)));
        public Point Point2
        {
            get { return (Point)GetValue(Point2Property); }
            set { SetValue(Point2Property, value); }
        }

        public static readonly DependencyProperty Point3Property =
            DependencyProperty.Register("Point3", typeof(Point), typeof(AnimatableBezier),
                new PropertyMetadata(new Point(0.0, 0.0)));
        public Point Point3
        {
            get { return (Point)GetValue(Point3Property); }
            set { SetValue(Point3Property, value); }
        }
    }
}
