/*
 * Intersection geometry for sensors. Two beam sensors are crossed as line segments. A segment is
 * crossed with a rotating sensor's circle, whose centre is its b point and whose radius reaches
 * its e point. Results within Parameters.pointDeviation of an existing endpoint are snapped to
 * that endpoint object. When there is no intersection, the result is null rather than an empty
 * array. Intersection divides x by Parameters.myconst before delegating to the beam routine.
 */
using System;

namespace WindowsFormsApplication1.MyMath
{
    class IntersectionMath
    {
        /// <summary>
        /// Funkcia vrati MyPoint priesecnika 2 besiel senzorov.
        /// Ak neexistuje priesecnik sp tychto senzorov vrati null.
        /// </summary>
        /// <param name="beams1"></param>
        /// <param name="beams2"></param>
        /// <returns></returns>
        public static MyPoint intersectionBeamSensors(SNetwork.Sensor beams1, SNetwork.Sensor beams2)
        {
            // Tight tolerance used only for the bounding-box checks below; it is replaced by
            // pointDeviation before snapping.
            double eps = 0.000001;
            //sensor S1 
            double S1_x1 = beams1.b.x;
            double S1_y1 = beams1.b.y;
            double S1_x2 = beams1.e.x;
            double S1_y2 = beams1.e.y;

            //sensor S2          
            double S2_x1 = beams2.b.x;
            double S2_y1 = beams2.b.y;
            double S2_x2 = beams2.e.x;
            double S2_y2 = beams2.e.y;

            // Shared endpoints are returned before the parallel test, so collinear segments
            // meeting at an end still yield that end. Equals is MyPoint's distance-tolerant
            // comparison.
            if (beams1.b.Equals(beams2.b)) return beams1.b;
            if (beams1.e.Equals(beams2.e)) return beams1.e;
            if (beams1.b.Equals(beams2.e)) return beams1.b;
            if (beams1.e.Equals(beams2.b)) return beams1.e;

            // This is the cross product of the two direction vectors. Zero means parallel or
            // collinear lines, which return null even when the segments overlap.
            double Denominat = (S1_x1 - S1_x2) * (S2_y1 - S2_y2) - (S1_y1 - S1_y2) * (S2_x1 - S2_x2);
            if (Denominat == 0)
            {
                return null; // if dfference == 0 s1 and s2 are parallel
            }

            // These are the determinant formulas for the crossing of the two infinite lines; the
            // point is clipped to the segments next.
            double x = ((S2_x1 - S2_x2) * (S1_x1 * S1_y2 - S1_y1 * S1_x2) - (S1_x1 - S1_x2) * (S2_x1 * S2_y2 - S2_y1 * S2_x2)) / Denominat;
            double y = ((S2_y1 - S2_y2) * (S1_x1 * S1_y2 - S1_y1 * S1_x2) - (S1_y1 - S1_y2) * (S2_x1 * S2_y2 - S2_y1 * S2_x2)) / Denominat;

            //is outside the segment?
            if (x < S1_x1 && x < S1_x2 && Math.Abs(S1_x1-x)>eps && Math.Abs(S1_x2-x)>eps) return null;
            // With the line above, these checks reject a point lying beyond both endpoints of a
            // segment in x or y by more than eps. On the infinite line, staying inside each
            // segment's bounding box means staying on the segment.
            if (x > S1_x1 && x > S1_x2 && Math.Abs(x - S1_x1) > eps && Math.Abs(x - S1_x2) > eps) return null;

            if (y < S1_y1 && y < S1_y2 && Math.Abs(S1_y1 - y) > eps && Math.Abs(S1_y2 - y) > eps) return null;
            if (y > S1_y1 && y > S1_y2 && Math.Abs(y - S1_y1) > eps && Math.Abs(y - S1_y2) > eps) return null;

            if (x < S2_x1 && x < S2_x2 && Math.Abs(S2_x1 - x) > eps && Math.Abs(S2_x2 - x) > eps) return null;
            if (x > S2_x1 && x > S2_x2 && Math.Abs(x - S2_x1) > eps && Math.Abs(x - S2_x2) > eps) return null;

            if (y < S2_y1 && y < S2_y2 && Math.Abs(S2_y1 - y) > eps && Math.Abs(S2_y2 - y) > eps) return null;
            if (y > S2_y1 && y > S2_y2 && Math.Abs(y - S2_y1) > eps && Math.Abs(y - S2_y2) > eps) return null;

            // Snapping order is beams1.b, beams1.e, beams2.b, then beams2.e, so callers get
            // existing point instances back wherever the crossing is practically an endpoint.
            eps = Parameters.pointDeviation;
            if (Distances.distance(x, y, S1_x1, S1_y1) < eps) return beams1.b;
            if (Distances.distance(x, y, S1_x2, S1_y2) < eps) return beams1.e;
            if (Distances.distance(x, y, S2_x1, S2_y1) < eps) return beams2.b;
            if (Distances.distance(x, y, S2_x2, S2_y2) < eps) return beams2.e;
            return new MyPoint(x, y);
        }

        /// <summary>
        /// Funkcia vrati priesecniky senzorov beams a senzorov rots
        /// </summary>
        /// <param name="beams"></param>
        /// <param name="rots"></param>
        /// <returns></returns>
        public static MyPoint[] intersectionBeamRotSensors(SNetwork.Sensor beams, SNetwork.Sensor rots)
        {
            return intersectionMyLSAndRotSensors(beams, rots);
        }

        /// <summary>
        /// Funkcia vráti priesesknik ls s rot senzorom
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="rots"></param>
        /// <returns></returns>
        public static MyPoint[] intersectionMyLSAndRotSensors(MyLineSegment ls, SNetwork.Sensor rots)
        {
            // Both inputs are flattened to [x1, y1, x2, y2]. For the circle these are the centre
            // followed by a point on its rim.
            double[] ls2 = new double[4] { ls.b.x, ls.b.y, ls.e.x, ls.e.y };
            double[] rot2 = new double[4] { rots.b.x, rots.b.y, rots.e.x, rots.e.y };
            return intersectionsLineCircle(ls2, rot2);
        }

        /// <summary>
        /// funkcia ktora vrati priesecnik priameho useku (v tvare double[4] line) a kruhu (v tvare double[4] circle)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="circle"></param>
        /// <returns></returns>
        public static MyPoint[] intersectionsLineCircle(double[] line, double[] circle)
        {
            // The segment is translated so the circle centre is the origin, which the closed-form
            // line-circle formula assumes.
            double x1 = line[0] - circle[0];
            double y1 = line[1] - circle[1];
            double x2 = line[2] - circle[0];
            double y2 = line[3] - circle[1];

            double radius = Distances.distance(circle[0], circle[1], circle[2], circle[3]);
            
            double dx = x2 - x1;
            double dy = y2 - y1;
            // redefinujeme priamku tj p(t)=(x1,y1)+t.(dx,dy)
            double dr = Math.Sqrt(dx * dx + dy * dy);
            // |z2-z1|=dr
            double D = x1 * y2 - x2 * y1;
            // sign is the sign of dy, with zero treated as positive, as the formula requires for
            // horizontal lines.
            int sign = 1;
            if (dy < 0) sign = -1; //ZNAMIENKO
            // A negative discriminant means the infinite line misses the circle, so the result is
            // null.
            if (radius * radius * dr * dr - D * D < 0) return null; // EXTRAKT JE ZAPORNY
            double[] t = new double[4];
            // t holds the x,y pairs of the two candidate points on the infinite line. Example:
            // unit circle at the origin and line (-2,0)-(2,0) give dx=4, dy=0, dr=4 and D=0. The
            // root is 4, so t is [1,0,-1,0], which are the points (1,0) and (-1,0).
            t[0] = (D * dy + sign * dx * Math.Sqrt(radius * radius * dr * dr - D * D)) / (dr * dr);
            t[1] = (-D * dx + Math.Abs(dy) * Math.Sqrt(radius * radius * dr * dr - D * D)) / (dr * dr);
            t[2] = (D * dy - sign * dx * Math.Sqrt(radius * radius * dr * dr - D * D)) / (dr * dr);
            t[3] = (-D * dx - Math.Abs(dy) * Math.Sqrt(radius * radius * dr * dr - D * D)) / (dr * dr);
            
            //posunutie
            t[0] += circle[0];
            // The candidates are shifted back from circle-centred coordinates to the original
            // ones.
            t[1] += circle[1];
            t[2] += circle[0];
            t[3] += circle[1];

            MyPoint m1 = new MyPoint(t[0], t[1]);
            MyPoint m2 = new MyPoint(t[2], t[3]);
            //dopocitanie
            if (!lieOn(m1 , line) && lieOn(m2, line)) return new MyPoint[] { m2 };
            if (lieOn(m1, line) && !lieOn(m2, line)) return new MyPoint[] { m1 };
            if (lieOn(m1, line) && lieOn(m2, line)) 
                if (m1.Equals(m2)) return new MyPoint[] { m1 }; else return new MyPoint[] { m1, m2 };

            // Neither candidate lies on the segment.
            return null;
        }

        public static MyPoint Intersection(MyPoint mp1, MyPoint mp2, MyPoint mp3, MyPoint mp4)
        {
            // Only x is divided by myconst, on all four inputs. The returned point stays in that
            // divided scale.
            double myconst = Parameters.myconst;

            MyPoint bt1 = new MyPoint(mp1.x / myconst, mp1.y);
            MyPoint et1 = new MyPoint(mp2.x / myconst, mp2.y);
            MyPoint bt2 = new MyPoint(mp3.x / myconst, mp3.y);
            MyPoint et2 = new MyPoint(mp4.x / myconst, mp4.y);
            
            return intersectionBeamSensors(new SNetwork.BSensor(bt1, et1), new SNetwork.BSensor(bt2, et2));
            
        }

        /// <summary>
        /// A point counts as on the segment when its distance to the segment is below
        /// Parameters.pointDeviation.
        /// </summary>
        private static bool lieOn(MyPoint m1, double[] line)
        {
            MyPoint mp1 = new MyPoint(line[0], line[1]);
            MyPoint mp2 = new MyPoint(line[2], line[3]);

            if (Distances.distancePointLineSegment(mp1, mp2, m1) < Parameters.pointDeviation)
                return true;
            return false;
        }
    }
}
