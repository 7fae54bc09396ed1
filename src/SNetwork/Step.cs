/*
 * Captures the sensor network's state at one rotation angle. The snapshot holds copies of its
 * static and dynamic intersection lists, its overlaps and each sensor's current points. The
 * intersection lists are merged into one list where coinciding intersections share their acters.
 * getEvents compares two snapshots and derives the events between their angles. Pairwise events
 * come first: overlap, separation when an intersection disappears, and meet when one appears.
 * Triples of sensors whose pairwise intersections all exist get estimated three-sensor events of
 * type UNDEFINED, and that estimation rotates the shared sensor objects to the earlier angle.
 */
using WindowsFormsApplication1.MyMath;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    /// <summary>
    /// Trieda reprezentuje uhol v ktorom sa pocitali udalosti
    /// </summary>
    class Step
    {
        /// <summary>
        /// Reads whatever intersections and overlaps the shared network currently holds, so the
        /// network must already be in the state for this angle; the angle argument only labels the
        /// snapshot.
        /// </summary>
        static public Step makeStep(double angle)
        {         
            SNetwork sn = Program.cloud.sn;
            Step crrstp = new Step(sn.IntersectionsStatic,
                                    sn.IntersectionsDynamic,
                                    sn.getActualOverlaps(),
                                    angle);
            return crrstp;
        }

        public override string ToString()
        {
            return "Step ; uhol: "+angle.ToString();
        }

        private List<Intersection> IntersectionsStatic;
        private List<Intersection> IntersectionsDynamic;
        /// <summary>
        /// Merged from the static and dynamic lists by getIntersectionsTogether; intersections that
        /// compare equal are kept once with the union of their acters.
        /// </summary>
        List<Intersection> Intersections = new List<Intersection>(200);
        /// <summary>
        /// Keyed by sensor id, so two sensors with the same id would make Add throw in the
        /// constructor.
        /// </summary>
        Dictionary<int, List<MyPointWithDist>> SensorsActualSPs = new Dictionary<int, List<MyPointWithDist>>();
        private List<Sensor> SensorsAll;
        private List<Overlap> Overlaps = new List<Overlap>(200);
        public double angle;


        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="IntersectionsStatic">prienikove body statickych senzorov</param>
        /// <param name="IntersectionsDynamic">prienikove body dynamickych senzorov v danom uhle</param>
        /// <param name="Overlaps">prekryty intevralov</param>
        /// <param name="angle">uhol v ktorom sa nachadzame</param>
        public Step (List<Intersection> IntersectionsStatic, 
            List<Intersection> IntersectionsDynamic, 
            List<Overlap> Overlaps, 
            double angle)
	    {
            // ToList copies the lists but not their elements: Intersection objects stay shared
            // with the network, so acters merged later in processInters also appear on the
            // network's objects.
            this.IntersectionsStatic = IntersectionsStatic.ToList();
            this.IntersectionsDynamic =IntersectionsDynamic.ToList();
            this.angle = angle;
            // A reference to the network's sensor list, not a copy; it is reused for every pair
            // and triple in getEvents.
            SensorsAll = Program.cloud.sn.Sensors;
            this.Overlaps = Overlaps.ToList();
            // Must run after both intersection lists are assigned above, since it reads them.
            getIntersectionsTogether();
            foreach (Sensor sen in Program.cloud.sn.Sensors)
            {
                SensorsActualSPs.Add(sen.id, sen.ActualSPsWithDist.ToList());
            }
	    }

        /// <summary>
        /// spoji prienikove body dynamickych a statickych senzorov
        /// </summary>
        private void getIntersectionsTogether()
        {
            
            // Dynamic intersections go in first. When a static one coincides with a dynamic one,
            // the dynamic object is kept and receives the static acters.
            foreach (Intersection IntersectionD in IntersectionsDynamic)
            {
                processInters(IntersectionD);
            }
            foreach (Intersection IntersectionS in IntersectionsStatic)
            {
                processInters(IntersectionS);
            }
            
        }

        private void processInters(Intersection inters)
        {
            
            // Contains and IndexOf use Intersection equality, so an intersection at an already
            // stored point adds its acters to the stored object instead of creating a second
            // entry.
            if (Intersections.Contains(inters))
            {
                foreach (Sensor acter in inters.Acters)
                {
                    Intersections.ElementAt(Intersections.IndexOf(inters)).addActer(acter);
                }
            }
            else
            {
                Intersections.Add(inters);
            }
            
        }

        /// <summary>
        /// Vrati prienikovy bod dvoch senzorov, ak existuje
        /// </summary>
        /// <param name="s1">senzor1</param>
        /// <param name="s2">senzor2</param>
        /// <returns>prienikovy bod dvoch senzorov</returns>
        private MyPoint getIntersection(Sensor s1, Sensor s2)
        {
            // Returns the point of the first intersection whose acters include both sensors, or
            // null when the two sensors do not intersect in this snapshot.
            foreach (Intersection IS in Intersections)
            {
                if (IS.Acters.Contains(s1) && IS.Acters.Contains(s2))
                {
                    return IS.mp;
                }
            }
            return null;
        }


        /// <summary>
        /// Zisti ci existuje prienikovy bod dvoch senzorov
        /// </summary>
        private bool gotIntersection(Sensor s1, Sensor s2)
        {
            if(getIntersection(s1,s2) != null)
            return true;
            return false;
        }

        /// <summary>
        /// Vrati MyLineSegment co je prekryv dvoch senzorov, ak existuje
        /// </summary>
        private MyLineSegment getOverlap(Sensor s1, Sensor s2)
        {
            // Same lookup over overlaps, returning the overlapping segment or null.
            foreach (Overlap Ov in Overlaps)
            {
                if (Ov.Acters.Contains(s1) && Ov.Acters.Contains(s2))
                {
                    return Ov.ls;
                }
            }
            return null;
        }


        /// <summary>
        /// Vrati udalosti ktore sa odohrali medzi uhlami, pri danych uhloch
        /// </summary>
        public List<Event> getEvents(Step NextSetp)
        { 
            // Orders the two snapshots by angle, so the result does not depend on which one
            // getEvents is called on: this at 30 and NextSetp at 20 make the 20 snapshot
            // FirstState.
            Step FirstState;
            Step SecoundState;
            if (angle < NextSetp.angle)
            {
                FirstState = this;
                SecoundState = NextSetp;
            }
            else
            {
                FirstState = NextSetp;
                SecoundState = this;
            }
            Event neweve = null;
            MyPoint pip1;
            MyPoint pip2;
            MyLineSegment ls1;
            MyLineSegment ls2;
            List<Event> Events = new List<Event>(30);
            // Sensor pairs are visited in both orders, so each unordered pair is handled twice.
            // The second visit adds to the same stored event whenever Event equality finds it in
            // Events.
            foreach (Sensor s1 in SensorsAll)
            {
                foreach (Sensor s2 in SensorsAll)
                {
                    if(s1.Equals(s2))
                    {
                        continue;
                    }
                    ls1 = FirstState.getOverlap(s1, s2);
                    ls2 = SecoundState.getOverlap(s1, s2);
                    // An overlap in either snapshot gives an overlap event. When both snapshots
                    // overlap, the second assignment wins, so the event takes the later angle and
                    // that segment's start point. Angles are reduced modulo 360.
                    if (!(ls1 == null && ls2 == null))
                    {
                        neweve = null;
                        if (ls1 != null)
                        {
                            neweve = new Event(FirstState.angle % 360, Event.OVERLAP, ls1.b);
                        }
                        if (ls2 != null)
                        {
                            neweve = new Event(SecoundState.angle % 360, Event.OVERLAP, ls2.b);
                        }
                        if (!Events.Contains(neweve))
                        {
                            Events.Add(neweve);
                        }
                        // IndexOf fetches the stored event equal to neweve, so acters and the pair
                        // are added to the event kept in the list, even when neweve itself was not
                        // added.
                        Events.ElementAt(Events.IndexOf(neweve)).addActers(s1, s2);
                        Events.ElementAt(Events.IndexOf(neweve)).addActersPair(new PairOfActers(s1, s2));
                    }
                    pip1 = FirstState.getIntersection(s1, s2);
                    pip2 = SecoundState.getIntersection(s1, s2);
                    // Separation: the pair intersected in the first snapshot but not in the
                    // second, and no overlap in the second explains the loss. The event is placed
                    // at the earlier angle and the old intersection point.
                    if (pip1 != null && pip2==null && ls2==null)
                    {
                        neweve = new Event(FirstState.angle % 360, Event.SEPARATION, pip1);
                        if (!Events.Contains(neweve))
                        {
                            Events.Add(neweve);
                        }
                        Events.ElementAt(Events.IndexOf(neweve)).addActers(s1, s2);
                        Events.ElementAt(Events.IndexOf(neweve)).addActersPair(new PairOfActers(s1, s2));
                    }
                    // Meet is the reverse case: the event is placed at the later angle and the new
                    // intersection point, and it is skipped when the pair already overlapped in
                    // the first snapshot.
                    if (pip1 == null && pip2 != null && ls1==null)
                    {
                        neweve = new Event(SecoundState.angle % 360, Event.MEET, pip2);
                        if (!Events.Contains(neweve))
                        {
                            Events.Add(neweve);
                        }
                        Events.ElementAt(Events.IndexOf(neweve)).addActers(s1, s2);
                        Events.ElementAt(Events.IndexOf(neweve)).addActersPair(new PairOfActers(s1, s2));
                    }
                }
            }
            
            // Records the triples already checked in this call. Lookup is by containment, so each
            // set of three sensors is evaluated at most once, whatever order it comes up in.
            List<WithActers> WithActers = new List<WithActers>(10);


            List<Sensor>[,] SensorsInMash =Program.cloud.sn.SensorsInMash;
            // Without a mesh every sensor is tried as s2 and s3, which is cubic in the number of
            // sensors.
            if (SensorsInMash == null)
            {
                foreach (Sensor s1 in SensorsAll)
                {
                    // s1 is always an RSensor, which checkthreeSensors relies on when it casts s1
                    // to RSensor.
                    if (s1 is RSensor)
                    {
                        foreach (Sensor s2 in SensorsAll)
                        {
                            MyPoint ip1;
                            if (!s1.Equals(s2))
                            {
                                ip1 = FirstState.getIntersection(s1, s2);
                            }
                            else
                            {
                                ip1 = null;
                            }
                            // A triple is only considered when s1 and s2 already intersect in the
                            // earlier snapshot; that point is passed on as FirstL1.
                            if (ip1 != null)
                            {
                                foreach (Sensor s3 in SensorsAll)
                                {
                                    // A triple is skipped if an undefined event already names all
                                    // three sensors, or if the triple was checked earlier here.
                                    // The order with s2 fixed and s3 rotating is not checked, so
                                    // it does not mark the triple.
                                    if (!(s2 is BSensor && s3 is RSensor) && !existWithActers(s1, s2, s3, Events) && !existWithActers(s1, s2, s3, WithActers))
                                    {
                                        WithActers wiact = new WithActers();
                                        wiact.addActers(s1, s2);
                                        wiact.addActer(s3);
                                        WithActers.Add(wiact);
                                        checkthreeSensors(s1, s2, s3, FirstState, SecoundState, ip1, Events);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With a mesh, s1 comes from each cell while s2 and s3 come only from
                // getCloseSensors for that cell, so only nearby sensors form triples.
                for (int m1 = 0; m1 < SensorsInMash.GetLength(0); m1++)
                {
                    for (int m2 = 0; m2 < SensorsInMash.GetLength(1); m2++)
                    {
                        foreach (Sensor s1 in SensorsInMash[m1, m2])
                        {
                            if (s1 is RSensor)
                            {
                                List<Sensor> CloseSensors = Program.cloud.sn.getCloseSensors(m1, m2);
                                foreach (Sensor s2 in CloseSensors)
                                {
                                    MyPoint ip1;
                                    if (!s1.Equals(s2))
                                    {
                                        ip1 = FirstState.getIntersection(s1, s2);
                                    }
                                    else
                                    {
                                        ip1 = null;
                                    }
                                    if (ip1 != null)
                                    {
                                        foreach (Sensor s3 in CloseSensors)
                                        {
                                            if (!(s2 is BSensor && s3 is RSensor) && !existWithActers(s1, s2, s3, Events) && !existWithActers(s1, s2, s3, WithActers))
                                            {
                                                WithActers wiact = new WithActers();
                                                wiact.addActers(s1, s2);
                                                wiact.addActer(s3);
                                                WithActers.Add(wiact);
                                                checkthreeSensors(s1, s2, s3, FirstState, SecoundState, ip1, Events);
                                            }
                                        }
                                    }
                                }

                            }

                        }
                    }
                }
            }
            // Pair events come first in the list, followed by the three-sensor events in the order
            // they were found.
            return Events;
        }

        /// <summary>
        /// funkcia skontroluje ci v danom uhle nastala udalost pre 3 senzory (ak bol miniamlny uhol najdeny)-overlap,separacia,meet.
        /// </summary>
        /// <param name="s1">senzor1</param>
        /// <param name="s2">senzor2</param>
        /// <param name="s3">senzor3</param>
        /// <param name="First">stav pocitany v danom uhle</param>
        /// <param name="Secound">stav pocitany v dalsom uhle</param>
        /// <param name="FirstL1">prienikovy bod 1 a 2 v prvom stave</param>
        /// <param name="Events">zoznam dojd..udalosti</param>
        private void checkthreeSensors(Sensor s1, Sensor s2, Sensor s3, Step First, Step Secound, MyPoint FirstL1, List<Event> Events)
        {
            Event eve = null;
            MyPoint l1;
            MyPoint l2;
            // s1 and s2 already differ, since the caller passes a non-null FirstL1 only for
            // distinct sensors; this rules out s3 matching either.
            if (!s2.Equals(s3) && !s1.Equals(s3))
            {
                l1 = First.getIntersection(s2, s3);
                l2 = First.getIntersection(s1, s3);
            }
            else
            {
                l1 = null;
                l2 = null;
            }
            // All three pairwise intersections must exist in the first snapshot: l1 is s2–s3, l2
            // is s1–s3 and FirstL1 is s1–s2.
            if (l1 != null && l2 != null)
            {
                MyPoint l4 = First.getIntersection(s1, s2);
                MyPoint l5 = First.getIntersection(s2, s3);
                MyPoint l6 = First.getIntersection(s1, s3);
                // six is true when any two of the three pairwise points coincide, and five is true
                // when all three do.
                bool six = (FirstL1.Equals(l1) || FirstL1.Equals(l2)) || l1.Equals(l2);//ci v cykloch nie je len jeden spolocny prienikovy bod
                bool five = (l4.Equals(l5) && l4.Equals(l6) && l5.Equals(l6));//ci v cykloch nie je len jeden spolocny prienikovy bod
                if (!six)
                {
                    if (five)
                    {
                        // Event.UNDEFINED marks three-sensor events, and existWithActers depends
                        // on it.
                        eve = new Event(Secound.angle, Event.UNDEFINED, l1);
                        eve.addActer(s1);
                        eve.addActers(s2, s3);
                        if (!Events.Contains(eve))
                        {
                            Events.Add(eve);
                        }
                    }
                }
                // The estimates below run only when the three pairwise points are distinct, and
                // each branch depends on the sensor kinds.
                if (!six && !five)
                {
                    // One rotating sensor and two others: s1 is rotated to the first angle and the
                    // angle it still needs to reach the s2–s3 point is measured. With First 10,
                    // Second 20, deviation 0.5 and anglePom 4, the event lands at 14; with
                    // anglePom 11 no event is made, since 11 > 10.5. The rotation changes the
                    // shared sensor object.
                    if (s2 is BSensor && s3 is BSensor)
                    {
                        s1.RotateSensorFromInitial(First.angle);
                        double anglePom = Angles.AngleToReachPoint((s1 as RSensor), l1);
                        if (anglePom < (Secound.angle - First.angle) + Parameters.angleDeviation)
                        {
                            eve = new Event(First.angle + anglePom, Event.UNDEFINED, l1);
                            eve.addActer(s1);
                            eve.addActers(s2, s3);
                            if (!Events.Contains(eve))
                            {
                                Events.Add(eve);
                            }
                        }
                    }
                    // Two rotating sensors: both head toward their intersections with s3, and the
                    // distance between those points is split by their combined rate. With distance
                    // 10, anglePom1 5 and anglePom2 10, v1 = 2, v2 = 1, v3 = 10/3 ≈ 3.33, so the
                    // event is at First.angle + 3.33 if that fits the span plus deviation. The
                    // location is set to (0, 0).
                    if (s3 is BSensor && s2 is RSensor)
                    {
                        s2.RotateSensorFromInitial(First.angle);
                        s1.RotateSensorFromInitial(First.angle);
                        double anglePom1 = Angles.AngleToReachPoint((s1 as RSensor), l1);
                        double anglePom2 = Angles.AngleToReachPoint((s2 as RSensor), l2);
                        double l1l2 = Distances.distance(l1, l2);
                        double v1 = l1l2 / anglePom1;
                        double v2 = l1l2 / anglePom2;
                        double v3 = l1l2 / (v1 + v2);
                        if (v3 < (Secound.angle - First.angle) + Parameters.angleDeviation)
                        {
                            eve = new Event(First.angle + (v3), Event.UNDEFINED, new MyPoint(0, 0));
                            eve.addActer(s1);
                            eve.addActers(s2, s3);
                            if (!Events.Contains(eve))
                            {
                                Events.Add(eve);
                            }
                        }
                    }
                    // Three rotating sensors: three closing estimates are built, one per side of
                    // the triangle, using the rates of the sensors moving along it. The midpoint
                    // of the smallest and largest estimate is the event's offset: 2, 4 and 6 give
                    // 4, accepted when the span is at least 4. This test uses no deviation
                    // tolerance.
                    if (s3 is RSensor && s2 is RSensor)
                    {
                        s3.RotateSensorFromInitial(First.angle);
                        s2.RotateSensorFromInitial(First.angle);
                        s1.RotateSensorFromInitial(First.angle);
                        double anglePom1 = Angles.AngleToReachPoint((s1 as RSensor), l1);
                        double anglePom2 = Angles.AngleToReachPoint((s2 as RSensor), l2);
                        double anglePom3 = Angles.AngleToReachPoint((s3 as RSensor), FirstL1);
                        double l1l2 = Distances.distance(l1, l2);
                        double l2l3 = Distances.distance(FirstL1, l2);
                        double l3l1 = Distances.distance(FirstL1, l1);
                        double v1 = l1l2 / anglePom1;
                        double v2 = l1l2 / anglePom2;
                        double v3 = l2l3 / anglePom2;
                        double v4 = l2l3 / anglePom3;
                        double v5 = l3l1 / anglePom3;
                        double v6 = l3l1 / anglePom1;
                        double v7 = l1l2 / (v1 + v2 + v4);//cas za ktory sa pretne s1 s s2 a nie je teda medzitym ziadny separacny bod 
                        double v8 = l2l3 / (v3 + v4 + v1);
                        double v9 = l3l1 / (v6 + v5 + v2);
                        double PossiblyFoundAngle = Secound.angle - First.angle;
                        double minAngle = Math.Min(Math.Min(v7, v8), v9);
                        double maxAngle = Math.Max(Math.Max(v7, v8), v9);
                        if ((minAngle + maxAngle) / 2 <= PossiblyFoundAngle)
                        {
                            eve = new Event(First.angle + ((minAngle + maxAngle) / 2), Event.UNDEFINED, new MyPoint(0, 0));
                            eve.addActer(s1);
                            eve.addActers(s2, s3);
                            if (!Events.Contains(eve))
                            {
                                Events.Add(eve);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only undefined events count, and the order of the three sensors does not matter.
        /// </summary>
        private bool existWithActers(Sensor s1, Sensor s2, Sensor s3, List<Event> Events)
        {
            // Containment test: an UNDEFINED event with more than these three acters also matches.
            foreach (Event ev in Events)
            {
                if (ev.type == Event.UNDEFINED)
                {
                    if (ev.Acters.Contains(s1) && ev.Acters.Contains(s2) && ev.Acters.Contains(s3))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same containment test over the triples already visited; there is no type to filter here.
        /// </summary>
        private bool existWithActers(Sensor s1, Sensor s2, Sensor s3, List<WithActers> WithActers)
        {
            foreach (WithActers wiact in WithActers)
            {
                if (wiact.Acters.Contains(s1) && wiact.Acters.Contains(s2) && wiact.Acters.Contains(s3))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// zisti ci sa v zoznamoch body nachadzaju v tom istom poradi. (DEPRECATED)
        /// </summary>
        private List<Sensor> SameOrderOfSPs(Step First, Step Secound)
        {
            // Lists the sensors whose ordered points differ between the two snapshots, or null
            // when none do. Every sensor id must be present in both snapshots, otherwise the
            // dictionary indexer throws.
            List<Sensor> sensors = new List<Sensor>(5);
            List<MyPointWithDist> Firstlistmpwd;
            List<MyPointWithDist> Secoundlistmpwd;
            foreach (Sensor sen in First.SensorsAll)
            {
                Firstlistmpwd = First.SensorsActualSPs[sen.id];
                Secoundlistmpwd = Secound.SensorsActualSPs[sen.id];
                if (!EqualsOrderInLists(Firstlistmpwd, Secoundlistmpwd))
                {
                    sensors.Add(sen);
                }
            }
            if (sensors.Count > 0)
            {
                return sensors;
            }
            return null;
        }
        
        /// <summary>
        /// Compares position by position; lists of different length differ at once. Within one
        /// position only the acter sets count, not their order: {A, B} and {B, A} match, while {A,
        /// B} and {A, C} do not.
        /// </summary>
        private bool EqualsOrderInLists(List<MyPointWithDist> FirstListmpwd, List<MyPointWithDist> SecoundListmpwd)
        {
            if (FirstListmpwd.Count != SecoundListmpwd.Count)
            {
                return false;
            }

            for (int i = 0; i < FirstListmpwd.Count; i++)
            {
                WithActers oneofFirst = FirstListmpwd.ElementAt(i);
                WithActers oneofSecound = SecoundListmpwd.ElementAt(i);
                if (oneofFirst.Acters.Count != oneofSecound.Acters.Count)
                {
                    return false;
                }
                foreach (Sensor s in oneofFirst.Acters)
                {
                    if (!oneofSecound.Acters.Contains(s))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
