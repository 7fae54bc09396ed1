/*
 * Overlap describes a line segment where sensors overlap, tagged with the network rotation angle
 * at which it appears, and carries its acting sensors through WithActers. SNetwork.addOverlap
 * relies on Equals to detect duplicates and merges their acters into the stored instance, while
 * getActualOverlaps keeps those whose angle matches the current rotation.
 */
using System;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.Events
{
    // preklad z anglictiny - prekrytie

    // abstraktne popisanie interesección.


    // ma implementovane zdedene funkcie
    // v prvom rade opisuje senzory ktore sa prekryvaju
    public class Overlap : WithActers
    {
        public WindowsFormsApplication1.MyMath.MyLineSegment ls;
        public double angle;


        public Overlap(MyPoint b, MyPoint e, double angle)
        {
            this.ls = new MyLineSegment(b, e);
            this.angle = angle;
        }

        public Overlap(MyPoint b, MyPoint e, double angle, Sensor acter1, Sensor acter2)
        {
            this.ls = new MyLineSegment(b, e);
            this.angle = angle;
            addActers(acter1, acter2);
        }

        public override string ToString()
        {

            // The angle is rounded to three decimals only for display; Equals compares the full
            // value.
            string s = "Ovl: " + ls.ToString() + (" angle: " + Math.Round(angle, 3) + "\r\n  acters:");
            foreach (Sensor sensor in Acters)
                s += sensor.id.ToString() + "; ";
            return s;

        }


        public override bool Equals(object obj)
        {

            //to ze primka je rovnaka neznamena ze to je rovnaky prienik
            if (!(obj is Overlap))
                return false;
            Overlap ovl = (Overlap)obj;
            // Equal segments alone are not enough; angles must also differ by less than
            // Parameters.angleDeviation.
            if ((this.ls.Equals(ovl.ls)) && (Math.Abs(this.angle - ovl.angle) < Parameters.angleDeviation))
                return true;

            return false;
        }



        /// <summary>
        /// The angle stays at its default of 0 here.
        /// </summary>
        public Overlap(MyLineSegment ls)
        {
            this.ls = new MyLineSegment(ls);
        }

        public Overlap(MyLineSegment ls, double angle)
        {
            this.ls = ls;
            this.angle = angle;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


    }//class
}//namespace
