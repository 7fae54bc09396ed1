using System;
using System.Linq;

namespace WindowsFormsApplication1.MyMath
{
    class Distances
    {
        public static double distance(MyPoint p1, MyPoint p2)
        {
            return distance(p1.x, p1.y, p2.x, p2.y);
        }

        /// <summary>
        /// Returns -1 when either argument is not a MyPoint, so callers must check for a negative
        /// result rather than expect an exception.
        /// </summary>
        internal static double distance(object p, object p_2)
        {
            if (p is MyPoint && p_2 is MyPoint)
                return distance((MyPoint)p, (MyPoint)p_2);
            else return -1;
        }

        public static double distance(double x1, double y1, double x2, double y2)
        {
            double X = x1 - x2;
            double Y = y1 - y2;
            double distance = Math.Sqrt(X * X + Y * Y);
            return distance;
        }

        /// <summary>
        /// Smallest of the four endpoint-to-endpoint distances. It is not the true gap between the
        /// segments.
        /// </summary>
        public static double distanceSensors(SNetwork.Sensor s1, SNetwork.Sensor s2)
        {
            double d1 = distance(s1.b, s2.b);
            double d2 = distance(s1.e, s2.b);
            double d3 = distance(s1.b, s2.e);
            double d4 = distance(s1.e, s2.e);
            double min1 = Math.Min(d1, d2);
            double min2 = Math.Min(d3, d4);
            return Math.Min(min1, min2);
        }

        /**
 * Minimum distance between line segment vw and point p
 *   (i.e. the closest point on the line segment from the point)
 *
 * @param {Object} v - start point of segment
 * @param {Object} w - end point of segment
 * @param {Object} p - point to which we want to find distance
 * @return {Number} distance from p to segment vw
 */
        public static double distancePointLineSegment(MyPoint v, MyPoint w, MyPoint p )
        {
            return distancePointLineSegment( new Vector(v.x, v.y ),new Vector( w.x, w.y),  new Vector( p.x, p.y));
        }

        /// <summary>
        /// Clamps the projection parameter t to [0,1]. Example: v(0,0), w(4,0), p(6,3) gives t =
        /// 1.5, so the result is |p - w| = √13.
        /// </summary>
        public static double distancePointLineSegment( Vector v, Vector w,  Vector p){
            double l2 = v.DistanceToSquared(w);
    // A degenerate segment is a single point, and this check also avoids dividing by zero.
    if (l2 == 0) return   v.DistanceTo(p);
    double t = (p - v).DotProduct(w - v) / l2;
    if (t < 0) return v.DistanceTo(p);
    if (t > 1) return w.DistanceTo(p);
    Vector projection = v + (w - v) * t;
        // Projection falls on the ray
    return p.DistanceTo( projection);
}

        /**
 * Minimum distance between LINE vw and point p
 *   (i.e. the closest point on the line from the point)
 *
 * @param {Object} v - start point of line
 * @param {Object} w - end point of line
 * @param {Object} p - point to which we want to find distance
 * @return {Number} distance from p to line vw
 */
        public static double distancePointLine(MyPoint v, MyPoint w,  MyPoint p)
        {
            return distancePointLine(new Vector(v.x, v.y), new Vector(w.x, w.y), new Vector(p.x, p.y));
        }

        
        /// <summary>
        /// The projection is not clamped, so this is the distance to the infinite line through v
        /// and w.
        /// </summary>
        public static double distancePointLine(Vector v, Vector w,  Vector p){
            double d = v.DistanceToSquared(w);
    if (d == 0) return  v.DistanceTo(p);
    double u = (p - v).DotProduct(w - v) / d;
    Vector projection = v + (w - v) * u;
        // Projection does not necessarily fall on the ray
    return p.DistanceTo( projection);
}
    }
}
