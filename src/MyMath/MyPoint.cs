/*
 * A 2D point whose equality is tolerant: two points are equal when they are within
 * Parameters.pointDeviation. ToPoint converts to pixels by multiplying by RowHeight*scaleFactor
 * and truncating to int.
 */
using System;
using System.Drawing;
using WindowsFormsApplication1.Others;

namespace WindowsFormsApplication1.MyMath
{
    public class MyPoint
    {
        public double x { get; set; }
        public double y { get; set; }

        public MyPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public MyPoint(MyPoint b)
        {
            this.x = b.x;
            this.y = b.y;
        }

        public Point ToPoint()
        {
            double realScaleFactor = Parameters.RowHeight * Parameters.scaleFactor;
            return new Point((int)(x * realScaleFactor), (int)(y * realScaleFactor));
        }

        public Point ToPoint(int PosunX, int PosunY)
        {
            double realScaleFactor = Parameters.RowHeight * Parameters.scaleFactor;
            // The offsets are subtracted after scaling, so they are in pixels, not model units.
            return new Point((int)(x * realScaleFactor) - PosunX, (int)(y * realScaleFactor) - PosunY);
        }

        public override string ToString()
        {
            // x is shown divided by Parameters.myconst, and both coordinates are rounded to three
            // decimals.
            return "(" + Math.Round(x / Parameters.myconst, 3) + "; " + Math.Round(y, 3) + ")";
        }

        /// <summary>
        /// Because equality is by distance, a~b and b~c do not imply a~c when the points form a
        /// chain just under the tolerance apart.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MyPoint)) return false;
            MyPoint mp = (MyPoint)obj;
            if (Distances.distance(mp, this) <= Parameters.pointDeviation)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
