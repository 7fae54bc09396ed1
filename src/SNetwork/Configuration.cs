/*
 * Captures the sensor network at one rotation angle. makeConfiguration rotates the network,
 * optionally merges event points, and collects intersections, overlaps and events for that angle.
 * The constructor then derives, in order: significant points, the induced graph built from them,
 * empty areas, graph components, the simple areas found in that graph, and their grouping into
 * parts. Configurations sort by angle through CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    public class Configuration : IComparable
    {
        public double angle;
        public List<Intersection> Intersections;
        public List<Overlap> Overlaps;
        public Graph<SPoint> InductedGraph;
        public List<SimpleArea> SAreas;
        public List<SimpleArea> SpecialSAreas;
        public List<SPoint> SPs;
        public List<SimpleArea> EmptySAreas;
        public Graph<SPoint> SpecialGraph;
        public Graph<SPoint> SpecialGraphReducted;
        public List<List<SimpleArea>> Parts;
        public List<List<SimpleArea>> SpecialParts;

        public List<Event> Events { get; set; }

        public List<Sensor> Sensors = new List<Sensor>(100);

        public Configuration(double angle, List<Intersection> Intersections, List<Overlap> Overlaps, List<Event> Events, List<Sensor> Sensors)
        {
            this.angle = angle;
            // Intersections and overlaps are copied into new lists; Sensors and Events keep the
            // caller's references.
            this.Intersections = Intersections.ToList();
            this.Overlaps = Overlaps.ToList();
            this.Sensors = Sensors;
            this.Events = Events;

            SPs = ComputeSighnificantPoints();

            InductedGraph = GraphCreate.makeGraph(this);

            EmptySAreas = AreasSearch.getEmptyAreas(this);

            InductedGraph.findComponents();

            SAreas = AreasSearch.searchAreas(InductedGraph);

            Parts = ConfigurationParts.makeParts(SAreas, InductedGraph);

            // Tags every area with this configuration's angle so it stays tied to its
            // configuration.
            foreach (SimpleArea SimpleA in SAreas)
            {
                SimpleA.Angle = this.angle;
            }
        }

        /// <summary>
        /// Mutates sn: it is rotated to angle e before its intersections and overlaps are read, so
        /// callers see the network left at that angle.
        /// </summary>
        internal static Configuration makeConfiguration(double e, SNetwork sn, List<Event> allEvents, List<Event> AddPointsOFEvents)
        {
            sn.rotateNetworkAndSearchInters(e);
            if (AddPointsOFEvents != null)
                ModifySN.IntegrateEventsInSN(AddPointsOFEvents, sn);
            
            List<Intersection> intersections = Intersection.GetListsTogether(sn.IntersectionsStatic, sn.IntersectionsDynamic);

            List<Event> events = EventSearch.getEventsOfAngle(e, allEvents);
                        
            return new Configuration(e, intersections, sn.getActualOverlaps(), events, sn.Sensors);

        }

        /// <summary>
        /// Collects sensor endpoints and each sensor's intersection points as SPoints. Points that
        /// SPoint equality treats as the same are merged into one entry, accumulating owners and
        /// flags, so a point where several sensors meet appears once with all of them as owners.
        /// </summary>
        private List<SPoint> ComputeSighnificantPoints()
        {
            List<SPoint> SPs = new List<SPoint>(Sensors.Count * 3);

            SPoint BegSP, EndSP, actualSP;
            List<Sensor> ownerSensorList;
            foreach (Sensor sensor in Sensors)
            {

                ownerSensorList = new List<Sensor>() { sensor };
                //přidáme krajní body senzoru
                BegSP = new SPoint(ownerSensorList, ownerSensorList, null, angle, sensor.b);
                EndSP = new SPoint(ownerSensorList, null, ownerSensorList, angle, new MyPoint(sensor.e.x, sensor.e.y));

                // A beginning that coincides with an existing point, such as another sensor's end,
                // gains this sensor as owner and beginning-owner instead of creating a duplicate.
                if (SPs.Contains(BegSP))
                {
                    actualSP = SPs.ElementAt(SPs.IndexOf(BegSP));
                    actualSP.AddOwner(sensor);
                    actualSP.AddOwnerBeg(sensor);
                    actualSP.beginning = true;
                }
                else
                {
                    BegSP.beginning = true;
                    SPs.Add(BegSP);
                }
                if (SPs.Contains(EndSP))
                {
                    actualSP = SPs.ElementAt(SPs.IndexOf(EndSP));
                    actualSP.end = true;
                    actualSP.AddOwner(sensor);
                    actualSP.AddOwnerEnd(sensor);
                }
                else
                {
                    EndSP.end = true;
                    SPs.Add(EndSP);
                }

                foreach (MyPointWithDist mp in sensor.ActualSPsWithDist)
                {
                    ownerSensorList = mp.Acters;
                    actualSP = new SPoint(ownerSensorList, null, null, angle, mp.location);
                    if (mp.AddedAsEventLocation)
                    {
                        actualSP.AddedAsEventLocation = true;
                    }

                    if (SPs.Contains(actualSP))
                    {
                        SPoint existingSP = SPs.ElementAt(SPs.IndexOf(actualSP));
                        existingSP.AddOwners(mp.Acters);
                        existingSP.inters = true;
                        // The event-location flag is combined with OR, so once any contributor
                        // sets it the merged point keeps it.
                        existingSP.AddedAsEventLocation = actualSP.AddedAsEventLocation || existingSP.AddedAsEventLocation;
                        existingSP.addForAddEqSPs(mp.ForAddeqSPs);
                    }
                    else
                    {
                        actualSP.inters = true;
                        SPs.Add(actualSP);
                        actualSP.addForAddEqSPs(mp.ForAddeqSPs);
                    }

                }

            }
            return SPs;
        }

        /// <summary>
        /// Linear scan that returns the first point whose location equals mp, or null when none
        /// matches.
        /// </summary>
        public SPoint GetSPWithLoc(MyPoint mp)
        {
            foreach(SPoint sp in SPs){
                if (sp.Location.Equals(mp))
                    return sp;
            }
            return null;
        }

        /// <summary>
        /// Entries are separated by "\n\r"; a null area list yields just the header text.
        /// </summary>
        public string SAreasToString()
        {
            string s = "Oblasti konfiguracie: ";
            if (SAreas != null)
                foreach (SimpleArea simp in SAreas)
                {
                    s += "\n\r" + simp.ToString();
                }
            return s;
        }

        public string SpecialSAreasToString()
        {
            string s = "Specialne oblasti konfiguracie: ";
            if (SpecialSAreas != null)
                foreach (SimpleArea simp in SpecialSAreas)
                {
                    s += "\n\r" + simp.ToString();
                }
            return s;
        }


        /// <summary>
        /// Returns 0 for two configurations with the same angle.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (this == null) return 1;

            Configuration CO = obj as Configuration;
            if (CO.angle > this.angle)
            {
                return -1;
            }
            else if (CO.angle < this.angle)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns every significant point owned by both sensors, typically where they touch or
        /// cross; the capacity of 2 is only an initial size.
        /// </summary>
        internal List<SPoint> getCommonSP(Sensor s1, Sensor s2)
        {
            List<SPoint> commonSPs = new List<SPoint>(2);
            foreach (SPoint sp in SPs)
            {
                if (sp.Owners.Contains(s1) && sp.Owners.Contains(s2))
                {
                    commonSPs.Add(sp);
                }
            }
            return commonSPs;
        }
    }

    
}
