/*
 * A location paired with a distance, described as the distance from a sensor. Ordering through
 * IComparable uses distance only. Equality compares location only, through MyPoint's tolerant
 * Equals, so two entries can be equal yet sort differently.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.Others;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.MyMath
{
    public class MyPointWithDist : WithActers, IComparable
    {
        public double distance;
        public MyPoint location;
        public bool AddedAsEventLocation=false;
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// SPoints gathered for this location; the list starts with capacity 1.
        /// </summary>
        public List<SPoint> ForAddeqSPs = new List<SPoint>(1);
        /// <summary>
        /// sluzi ako vzdialenost od sensora
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="dist"></param>
        public MyPointWithDist(MyPoint mp, double dist)
        {
            distance = dist;
            location = mp;
        }

        public override bool Equals(object obj)
        {
            if ( !(obj is MyPointWithDist)) return false;
            MyPointWithDist b = (MyPointWithDist)obj;
            if ( this.location.Equals(b.location))
                return true;
            return false;
        }

        /// <summary>
        /// Sorts ascending by distance, so 2 against 3 returns -1. A null argument sorts before
        /// this item. NaN distances fail every comparison and fall through to 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            MyPointWithDist mpwd2 = obj as MyPointWithDist;
            if (distance > mpwd2.distance) return 1;
            if (distance < mpwd2.distance) return -1;
            if (distance == mpwd2.distance) return 0;
            return 1;
        }
    }
}
