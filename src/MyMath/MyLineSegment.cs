/*
 * Holds a line segment as two endpoints, b and e, each built as a new point from the values given.
 * Two segments count as equal when their endpoints match within a tolerance, in either order. So a
 * segment equals its own reverse.
 */
namespace WindowsFormsApplication1.MyMath
{
    public class MyLineSegment{
        public MyPoint b;
        public MyPoint e;
       
        /// <summary>
        /// Each endpoint must lie within Parameters.pointDeviation of its partner, in the same
        /// order or swapped. For example, (0,0)-(1,0) equals (1,0)-(0,0), and it also equals
        /// (0.0001,0)-(1,0) when the deviation is larger than 0.0001.
        /// </summary>
        public override bool Equals(object obj)
        {
            double errDev = Parameters.pointDeviation;
            if (!(obj is MyLineSegment))
                return false;

            MyLineSegment ls = obj as MyLineSegment;
            if (Distances.distance(this.b, ls.b) < errDev && Distances.distance(this.e, ls.e) < errDev)
            {
                return true;
            }
            if (Distances.distance(this.b, ls.e) < errDev && Distances.distance(this.e, ls.b) < errDev)
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return "[b: " + b.ToString() + ",e: " + e.ToString() + "]";
        }

        public MyLineSegment(MyPoint b, MyPoint e)
{
        this.b = new MyPoint(b);
        this.e = new MyPoint(e);
    }

        public MyLineSegment(double x1, double y1, double x2, double y2)
        {
            b = new MyPoint(x1, y1);
            e = new MyPoint(x2, y2);

        }
        /// <summary>
        /// Leaves b and e null. BSensor's coordinate constructor reaches this through Sensor() and
        /// then sets both points itself.
        /// </summary>
        public MyLineSegment()
        {
        }

        public MyLineSegment(MyLineSegment ls)
        {
            this.b = new MyPoint(ls.b);
            this.e = new MyPoint(ls.e);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public double getLength()
        {
            return Distances.distance(this.b, this.e);
        }
    }
}
