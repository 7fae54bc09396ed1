/*
 * Finds the points where sensor segments meet, and turns each sensor's meeting points and overlap
 * ends into a list ordered by distance from its begin point. The dynamic search pairs each RSensor
 * with any other sensor, and the static search pairs BSensors only. Each point found is stored in
 * both sensors and in the network, with its two acters and their pair. When Program.cloud provides
 * the SensorsInMash grid, only sensors returned by getCloseSensors for a cell are tested.
 * Otherwise every pair is tried. sortIntersections reads the lists that the searches fill, so it
 * runs after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    class IntesectionsSearch
    {
        /// <summary>
        /// For each sensor, rebuilds ActualSPsWithDist from its dynamic and static intersections
        /// and from both ends of each overlap at the current rotation angle. Every point is tagged
        /// with its distance from the sensor's begin point b. addMyPointWithDist merges points that
        /// compare equal, combining their acters.
        /// </summary>
        public static void sortIntersections(List<Sensor> Sensors)
        {
            foreach (Sensor s1 in Sensors)
            {
                List<Overlap> overl = s1.getActualOverlaps();
                // Capacity is one slot per intersection and two per overlap. Merging can only
                // shorten the list.
                int capac = s1.IntersectionsDynamic.Count + s1.IntersectionsStatic.Count + 2 * overl.Count;
                s1.ActualSPsWithDist = new List<MyPointWithDist>(capac);

                foreach (Intersection inters in s1.IntersectionsDynamic)
                {
                    double d1 = Distances.distance(s1.b, inters.mp);

                    MyPointWithDist mpwd = new MyPointWithDist(inters.mp, d1);
                    mpwd.Acters = inters.Acters.ToList();
                    s1.addMyPointWithDist(mpwd);
                }
                foreach (Intersection inters in s1.IntersectionsStatic)
                {
                    double d1 = Distances.distance(s1.b, inters.mp);

                    MyPointWithDist mpwd = new MyPointWithDist(inters.mp, d1);
                    mpwd.Acters = inters.Acters.ToList();
                    s1.addMyPointWithDist(mpwd);
                }

                foreach (Overlap ov in overl)
                {
                    // An overlap contributes its two end points, both carrying the overlap's
                    // acters.
                    MyPoint mpp = ov.ls.b, mpk = ov.ls.e;
                    double dp = Distances.distance(s1.b, mpp), dk = Distances.distance(s1.b, mpk);
                    MyPointWithDist mpwdp = new MyPointWithDist(mpp, dp);
                    MyPointWithDist mpwdk = new MyPointWithDist(mpk, dk);
                    mpwdp.Acters = ov.Acters.ToList();
                    mpwdk.Acters = ov.Acters.ToList();

                    s1.addMyPointWithDist(mpwdp);
                    s1.addMyPointWithDist(mpwdk);
                }

                // Sorting uses MyPointWithDist's own comparison, and GraphCreate chains each
                // sensor's SPs in this order.
                s1.ActualSPsWithDist.Sort();
            }
        }

        /// <summary>
        /// Tries every ordered pair of an RSensor with another sensor, so a pair of two RSensors is
        /// tried twice. Each sensor's add method merges an equal intersection into the stored one
        /// instead of adding it again.
        /// </summary>
        public static void searchDynamicIntersectionsOld(SNetwork sn)
        {
            sn.IntersectionsDynamic.Clear();
            foreach (Sensor s in sn.Sensors)
		    {
			    // Lists are cleared first, because the add methods merge into whatever is already
			    // stored.
			    s.IntersectionsDynamic.Clear();
		    }
            foreach (Sensor s1 in sn.Sensors)
		    {
			    if (s1 is RSensor)
			    {
				    foreach (Sensor s2 in sn.Sensors)
				    {
					    if (!s1.Equals(s2))
                        {   //nenachadzaju sa v overlape(stejnom nebo opacnom)
                            // Sensors overlapping at the current angle are skipped; their shared
                            // part comes from the overlap instead.
                            if (! s1.hasOverlapWith(s2))
					        { 
						        MyPoint mp = IntersectionMath.intersectionBeamSensors(s1, s2);
						        if (mp != null)
						        {
                                    Intersection i = new Intersection(mp.x, mp.y);
                                    i.addActers(s1, s2);
                                    i.addActersPair(new PairOfActers(s1, s2));
                                    s1.addIntersectionDynamic(i);
                                    s2.addIntersectionDynamic(i);
                                    sn.addIntersectionDynamic(i);
						        }
					        }
                        }
				    }
			    }
		    }
        }

        public static void searchDynamicIntersections(SNetwork sn) {
            // A null grid falls back to the all-pairs search.
            List<Sensor>[,] sensorsINmash = Program.cloud.sn.SensorsInMash;
            if (sensorsINmash == null) {
                searchDynamicIntersectionsOld(sn);
                return;
            }
            sn.IntersectionsDynamic.Clear();
            foreach (Sensor s in sn.Sensors) {
                s.IntersectionsDynamic.Clear();
            }


            MyPoint mp;
            Intersection i;
            for (int x = 0; x < sensorsINmash.GetLength(0); x++) {
                for (int y = 0; y < sensorsINmash.GetLength(1); y++) {
                    foreach (Sensor s1 in sensorsINmash[x,y]) {
                        if (s1 is RSensor) {
                            // s1 is tested only against the sensors returned for its cell, not
                            // against the whole network.
                            List<Sensor> close = Program.cloud.sn.getCloseSensors(x, y);
                            foreach (Sensor s2 in close) {
                                if (!s1.Equals(s2)) {   //nenachadzaju sa v overlape(stejnom nebo opacnom)
                                    if (!s1.hasOverlapWith(s2)) {
                                        mp = IntersectionMath.intersectionBeamSensors(s1, s2);
                                        if (mp != null) {
                                            i = new Intersection(mp.x, mp.y);
                                            i.addActers(s1, s2);
                                            i.addActersPair(new PairOfActers(s1, s2));
                                            s1.addIntersectionDynamic(i);
                                            s2.addIntersectionDynamic(i);
                                            sn.addIntersectionDynamic(i);
                                        }
                                    }
                                        
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Same grid scan as the dynamic search, but both sensors must be BSensors, and the static
        /// lists are filled.
        /// </summary>
        public static void searchStaticIntersections(SNetwork sn) {
            List<Sensor>[,] sensorsINmash = Program.cloud.sn.SensorsInMash;
            if (sensorsINmash == null) {
                searchStaticIntersectionsOld(sn); 
                return;
            }
            sn.IntersectionsStatic.Clear();
            foreach (Sensor s in sn.Sensors) {
                s.IntersectionsStatic.Clear();
            }

            MyPoint mp;
            Intersection i;
            for (int x = 0; x < sensorsINmash.GetLength(0); x++) {
                for (int y = 0; y < sensorsINmash.GetLength(1); y++) {
                    foreach (Sensor s1 in sensorsINmash[x, y]) {
                        if (s1 is BSensor) {
                            List<Sensor> close = Program.cloud.sn.getCloseSensors(x, y);
                            foreach (Sensor s2 in close) {
                                if (s2 is BSensor && !s1.Equals(s2)) {   //nenachadzaju sa v overlape(stejnom nebo opacnom)
                                    if (!s1.hasOverlapWith(s2)) {
                                        mp = IntersectionMath.intersectionBeamSensors(s1, s2);
                                        if (mp != null) {
                                            i = new Intersection(mp.x, mp.y);
                                            i.addActers(s1, s2);
                                            i.addActersPair(new PairOfActers(s1, s2));
                                            s1.addIntersectionStatic(i);
                                            s2.addIntersectionStatic(i);
                                            sn.addIntersectionStatic(i);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// All-pairs form of the static search, used when no grid exists. Each pair of BSensors is
        /// tried in both orders.
        /// </summary>
        public static void searchStaticIntersectionsOld(SNetwork sn)
        {
            sn.IntersectionsStatic.Clear();
            foreach (Sensor s in sn.Sensors)
            {
                s.IntersectionsStatic.Clear();
            }
            foreach (Sensor s1 in sn.Sensors)
            {
                if (s1 is BSensor )
                {
                    foreach (Sensor s2 in sn.Sensors)
                    {
                        if ( s2 is BSensor && !s1.Equals(s2))
                        {   //nenachadzaju sa v overlape(stejnom nebo opacnom)
                            if (!s1.hasOverlapWith(s2))
                            {
                                MyPoint mp = IntersectionMath.intersectionBeamSensors(s1, s2);
                                if (mp != null)
                                {
                                    Intersection i = new Intersection(mp.x, mp.y);
                                    i.addActers(s1, s2);
                                    i.addActersPair(new PairOfActers(s1, s2));
                                    s1.addIntersectionStatic(i);
                                    s2.addIntersectionStatic(i);
                                    sn.addIntersectionStatic(i);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
