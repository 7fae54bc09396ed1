/*
 * Extends a segment into a sensor with an id, a current rotation angle, lists of intersections and
 * overlaps, and the sorted inner points used to build graphs. Ids come from the static counter
 * maxid, and equality is by id alone. So every List.Contains on sensors matches by identity, not
 * by geometry. Overlaps are stored once and filtered by angle on each read, while rotating clears
 * the dynamic intersections and the sorted point list. BSensor scales x by Parameters.myconst, as
 * the point constructor does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{//z toho vsetko
    public class Sensor : MyLineSegment, IComparable //reprezentuje buď BSensor alebo RSensor
    {
        public int id;
        /// <summary>
        /// The next id to hand out. Each constructor takes it and increments it, and
        /// XML.getSNetworkFromFile resets it to 0 before loading.
        /// </summary>
        public static int maxid;
        /// <summary>
        /// The unscaled endpoints, kept beside b and e, whose x is multiplied by
        /// Parameters.myconst.
        /// </summary>
        public MyPoint bTriangleNetPoint;
        public MyPoint eTriangleNetPoint;

        public double actualRotAngle = 0;

        public List<Intersection> IntersectionsDynamic = new List<Intersection>(10);
        public List<Intersection> IntersectionsStatic = new List<Intersection>(10);

        protected List<Overlap> Overlaps = new List<Overlap>(10);

        public List<MyPointWithDist> ActualSPsWithDist = new List<MyPointWithDist>(10);

        /// <summary>
        /// base(b, e) sets b and e first, then they are replaced by x-scaled points. For example,
        /// myconst 2 turns (3,4) into (6,4). bTriangleNetPoint keeps the caller's own object.
        /// </summary>
        public Sensor(MyPoint b, MyPoint e) : base(b, e)
        {
            double myconst = Parameters.myconst;
            this.id = maxid;
            maxid++;
            this.bTriangleNetPoint = b;
            this.eTriangleNetPoint = e;
            this.b = new MyPoint(b.x * myconst, b.y); //degrees scaled by a constant
            this.e = new MyPoint(e.x * myconst, e.y); //degrees scaled by a constant
        }

        public Sensor()
        {
            this.id = maxid;
            maxid++;
        }

        public override string ToString()
        {
            return "[b: " + b.ToString() + ",e: " + e.ToString() + "]";
        }

        /// <summary>
        /// Sensors with equal ids are equal whatever their coordinates; ones with different ids are
        /// never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Sensor))
            {
                return false;
            }
            Sensor s = obj as Sensor;
            if (s.id == this.id)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            return base.GetHashCode(); // !! kazde lebo rovnost je zalozena na instanciach, nie na nejakych atributoch, ze podla atributov povedat o rovnosti
        }

        /// <summary>
        /// Orders BSensors before RSensors, and two sensors of the same kind compare equal. A null,
        /// a non-Sensor or any other subtype gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            Sensor k2 = obj as Sensor;

            if (this is RSensor)
            {
                if (k2 is RSensor)
                {
                    return 0;
                }
                else if (k2 is BSensor)
                {
                    return 1;
                }
            }
            else if (this is BSensor)
            {
                if (k2 is RSensor)
                {
                    return -1;
                }
                else if (k2 is BSensor)
                {
                    return 0;
                }
            }
            return 1;
        }

        public static bool isClose(Sensor s1, Sensor s2)
        {
            // The sensor distance is truncated to an int before it is compared with the longer of
            // the two lengths. For example, a distance of 4.9 becomes 4, which counts as close
            // when a segment is 4.5 long.
            if ((int)Distances.distanceSensors(s1, s2) < Math.Max(Distances.distance(s1.b, s1.e), Distances.distance(s2.b, s2.e)))
            {
                return true;
            }
            return false;
        }

        internal bool hasOverlapWith(Sensor s2)
        {
            foreach (Overlap ov in this.getActualOverlaps())
            {
                if (ov.Acters.Contains(s2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// When Contains finds an equal entry, its acters and pairs are extended instead of adding
        /// a second entry.
        /// </summary>
        public void addIntersectionDynamic(Intersection inters)
        {
            if (!IntersectionsDynamic.Contains(inters))
            {
                IntersectionsDynamic.Add(inters);
            }
            else
            {
                IntersectionsDynamic.ElementAt(IntersectionsDynamic.IndexOf(inters)).addActers(inters.Acters);
                IntersectionsDynamic.ElementAt(IntersectionsDynamic.IndexOf(inters)).addActersPairs(inters.ActersPairs);
            }
        }

        public void addIntersectionStatic(Intersection inters)
        {
            if (!IntersectionsStatic.Contains(inters))
            {
                IntersectionsStatic.Add(inters);
            }
            else
            {
                IntersectionsStatic.ElementAt(IntersectionsStatic.IndexOf(inters)).addActers(inters.Acters);
                IntersectionsStatic.ElementAt(IntersectionsStatic.IndexOf(inters)).addActersPairs(inters.ActersPairs);
            }
        }

        public void addOverlap(Overlap ovl)
        {
            if (ovl != null)
            {
                if (!Overlaps.Contains(ovl))
                {
                    Overlaps.Add(ovl);
                }
                else
                {
                    Overlaps.ElementAt(Overlaps.IndexOf(ovl)).addActers(ovl.Acters);
                }
            }
        }

        public void addMyPointWithDist(MyPointWithDist mp)
        {

            if (mp != null)
            {
                if (!ActualSPsWithDist.Contains(mp))
                {
                    ActualSPsWithDist.Add(mp);
                }
                else
                {
                    MyPointWithDist mpwd = ActualSPsWithDist.ElementAt(ActualSPsWithDist.IndexOf(mp));
                    mpwd.addActers(mp.Acters);
                }
            }


        }

        /// <summary>
        /// Keeps an overlap only when its angle differs from actualRotAngle by less than
        /// Parameters.angleDeviation. For example, with a deviation of 0.01 and a rotation of 30,
        /// an overlap at 30.005 is kept and one at 30.02 is not.
        /// </summary>
        public List<Overlap> getActualOverlaps()
        {
            List<Overlap> lo = new List<Overlap>(5);
            double deviation = Parameters.angleDeviation;
            foreach (Overlap ov in Overlaps)
            {
                if (Math.Abs(ov.angle - this.actualRotAngle) < deviation)
                {
                    lo.Add(ov);
                }
            }
            return lo;
        }

        /// <summary>
        /// Static intersections and Overlaps are kept. Overlaps are filtered by angle when read
        /// instead.
        /// </summary>
        internal virtual void resetPosition()
        {
            IntersectionsDynamic.Clear();
            ActualSPsWithDist.Clear();
        }

        internal virtual void RotateSensorFromInitial(double angle)
        {
            resetPosition();
            RotateSensor(angle);
        }

        internal virtual void RotateSensor(double actualAngle)
        {
            this.actualRotAngle = actualAngle;
        }
    }

    class BSensor : Sensor
    {
        public BSensor(MyPoint b, MyPoint e) : base(b, e) { }

        /// <summary>
        /// The implicit Sensor() call supplies the id. Scaled and unscaled points are then set
        /// here, as the point constructor does.
        /// </summary>
        public BSensor(double x1, double y1, double x2, double y2)
		{
			double scale = Parameters.myconst;
			this.b = new MyPoint(x1*scale,y1);
            this.e = new MyPoint(x2 * scale, y2);

            bTriangleNetPoint = new MyPoint(x1, y1); //x in original scale of triangleNet class
            eTriangleNetPoint = new MyPoint(x2, y2); //x in original scale of triangleNet class
		}

        public override string ToString()
        {
            return "id="+this.id+" [b: " + b.ToString() + ",e: " + e.ToString() + "]";
        }
    }
}
