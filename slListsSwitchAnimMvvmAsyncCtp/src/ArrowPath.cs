/*
 * Draws a closed arrow outline between two drawing points and, independently, derives a Bezier
 * curve between two movement points for something else to follow. A change to DrawingStartPoint or
 * DrawingEndPoint rebuilds Data through CreatePathData. A change to MovementStartPoint or
 * MovementEndPoint replaces AnimBezier with a new AnimatableBezier. The two pairs never affect
 * each other, so a caller such as UpdateArrows sets both pairs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace slListsSwitchAnimMvvmAsyncCtp
{
    public class ArrowPath : Path
    {
        /// <summary>
        /// No default is given, so the point starts at (0,0), and the callback runs only when a set
        /// actually changes the value.
        /// </summary>
        public static readonly DependencyProperty MovementStartPointProperty =
        DependencyProperty.Register("MovementStartPoint", typeof(Point), typeof(ArrowPath),
            new PropertyMetadata(MovementStartOrEndPointChanged));

        public Point MovementStartPoint
        {
            get { return (Point)GetValue(MovementStartPointProperty); }
            set { SetValue(MovementStartPointProperty, value); }
        }

        public static readonly DependencyProperty MovementEndPointProperty =
            DependencyProperty.Register("MovementEndPoint", typeof(Point), typeof(ArrowPath),
                new PropertyMetadata(MovementStartOrEndPointChanged));
        public Point MovementEndPoint
        {
            get { return (Point)GetValue(MovementEndPointProperty); }
            set
            {
                SetValue(MovementEndPointProperty, value);
            }
        }

        public static void MovementStartOrEndPointChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ArrowPath ap = (ArrowPath)obj;
            // The curve leaves the start moving straight vertically, because Point1 shares the
            // start's X, then bends toward the end; Point2 equals Point3, so it settles into the
            // end. Example: start (0,0), end (100,50) gives Point1 (0,50) and Point2 = Point3 =
            // (100,50).
            ap.AnimBezier = new AnimatableBezier() { 
                Point0 = ap.MovementStartPoint, 
                Point1 = new Point(ap.MovementStartPoint.X, ap.MovementEndPoint.Y), 
                Point2 = ap.MovementEndPoint, 
                Point3 = ap.MovementEndPoint };
        }

        public static readonly DependencyProperty AnimBezierProperty =
            DependencyProperty.Register("AnimBezier", typeof(AnimatableBezier), typeof(ArrowPath),
                new PropertyMetadata(null));
        public AnimatableBezier AnimBezier
        {
            get { return (AnimatableBezier)GetValue(AnimBezierProperty); }
            set { SetValue(AnimBezierProperty, value); } // will be created in MovementStartPoint/MovementEndPoint
        }

        public static readonly DependencyProperty MovementPathGeomProperty =
            DependencyProperty.Register("MovementPathGeom", typeof(PathGeometry), typeof(ArrowPath),
                new PropertyMetadata(null));
        public PathGeometry MovementPathGeom
        {
            get { return (PathGeometry)GetValue(MovementPathGeomProperty); }
            set { SetValue(MovementPathGeomProperty, value); }
        }

        /// <summary>
        /// Each of the two drawing points rebuilds the geometry on its own change, so setting start
        /// then end builds the shape twice, the first time against the old end.
        /// </summary>
        public static readonly DependencyProperty DrawingStartPointProperty =
            DependencyProperty.Register("DrawingStartPoint", typeof(Point), typeof(ArrowPath),
                new PropertyMetadata(new Point(0.0, 0.0), DrawingStartOrEndPointChanged));

        public Point DrawingStartPoint
        {
            get { return (Point)GetValue(DrawingStartPointProperty); }
            set { SetValue(DrawingStartPointProperty, value); }
        }

        public static readonly DependencyProperty DrawingEndPointProperty =
            DependencyProperty.Register("DrawingEndPoint", typeof(Point), typeof(ArrowPath),
                new PropertyMetadata(new Point(0.0, 0.0), DrawingStartOrEndPointChanged));


        public Point DrawingEndPoint
        {
            get { return (Point)GetValue(DrawingEndPointProperty); }
            set
            {
                SetValue(DrawingEndPointProperty, value); 
            }
        }
        public static void DrawingStartOrEndPointChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ArrowPath ap = (ArrowPath)obj;
            ap.CreatePathData();
        }

        /// <summary>
        /// Traces one outline: from the tip down to a barb, in to the shaft, curving back under the
        /// start, up the start, curving out over the shaft, up to the other barb, and closed to the
        /// tip. Example: start (0,100), end (200,100) gives p3 (180,120), p4 (180,110), p5 (0,120),
        /// p6 (0,100), p7 (180,90), p8 (180,80).
        /// </summary>
        private void CreatePathData()
        {
            // create an arrow for the moving
            PathGeometry pg = new PathGeometry();
            PathFigure pf = new PathFigure();
            LineSegment ls = null;
            BezierSegment bs = null;
            // The arrowdesign is made of 6 Points (without the start-point of the original line)
            Point p2 = DrawingEndPoint; //arrowtip
            Point p3;
            Point p4;
            Point p5;
            Point p6;
            Point p7;
            Point p8;
            // The barbs sit 20 units behind the tip on the start's side; when both X values are
            // equal the else branch places them to the right of the tip.
            if (DrawingEndPoint.X > DrawingStartPoint.X)
            {
                p3 = new Point(DrawingEndPoint.X - 20.0, DrawingEndPoint.Y + 20.0);
            }
            else
            {
                p3 = new Point(DrawingEndPoint.X + 20.0, DrawingEndPoint.Y + 20.0);
            }
            p4 = new Point(p3.X, p3.Y - 10.0);
            p5 = new Point(DrawingStartPoint.X, DrawingStartPoint.Y + 20.0);
            p6 = new Point(DrawingStartPoint.X, DrawingStartPoint.Y);
            p7 = new Point(p4.X, p4.Y - 20.0);
            p8 = new Point(p3.X, p3.Y - 40.0);

            pf.StartPoint = p2;

            ls = new LineSegment()
            {
                Point = p3
            };
            pf.Segments.Add(ls);



            ls = new LineSegment()
            {
                Point = p4
            };
            pf.Segments.Add(ls);

            // Both control points lie at p4's height, the first 80% of the way across toward p5,
            // so the lower edge runs flat and bends only near the start. Example above: Point1
            // (36,110), Point2 (0,110).
            bs = new BezierSegment()
            {
                Point1 = new Point((p4.X - (p4.X - p5.X) * 0.8), p4.Y),
                Point2 = new Point(p5.X, p4.Y),
                Point3 = p5
            };
            pf.Segments.Add(bs);

            ls = new LineSegment()
            {
                Point = p6
            };
            pf.Segments.Add(ls);

            // p7 shares p4's X, so this mirrors the lower edge at p7's height; example above:
            // Point1 (36,90), Point2 (0,90).
            bs = new BezierSegment()
            {
                Point2 = new Point(p6.X, p7.Y),
                Point1 = new Point(p4.X - (p4.X - p7.X) * 0.8, p7.Y),
                Point3 = p7
            };
            pf.Segments.Add(bs);

            ls = new LineSegment()
            {
                Point = p8
            };
            pf.Segments.Add(ls);

            // Closing the figure adds the last edge from p8 back to the tip, which is why the tip
            // is not repeated as a segment.
            pf.IsClosed = true;
            pg.Figures.Add(pf);

            Data = pg;
        } // CreatePathData
    }
}
