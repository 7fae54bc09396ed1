/*
 * Represents one face of the network as a cyclic list of points V and derives simpler forms of it.
 * VCleared drops the middle point of any three neighbours that share an owning sensor. The first
 * constructor also builds Polygon, records a spike point and sets inner or outer by whether that
 * point lies inside the polygon. The search code links equivalent areas and sets actualIndex and
 * clear on each instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Others;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.SNetwork
{
    public class SimpleArea
    {
        public int actualIndex;  // nastavuje sa pri zostavovani celeho grafu

        public int index;

        public double Angle;

        public List<SPoint> V;     //body z ktorych sa sklada simple area  
        public List<SPoint> VCleared;
 
        public bool clear;

        public List<SPoint> Polygon;
        public SPoint vyrastok;
        public bool inner;
        public bool outer;

        public List<int> indexesOfSpecEgdes;
        public List<int> neighbours;

        public SimpleArea samePolygon;

        public List<SimpleArea> SpecSubSA;

        public List<SimpleArea> EquivalentSAreas = new List<SimpleArea>(4);

        //konstruktor 1
        public SimpleArea(List<SPoint> V)
        {
            this.V = V;
            VCleared = getFaceWithoutUselessPoints(V);

            Polygon = getPolygon(V);
            // Without a spike both inner and outer stay false; the second constructor sets neither
            // of them, nor Polygon.
            if (vyrastok != null)
            {
                if (Possitions.lieInPolygon(Polygon, vyrastok))
                    inner = true;
                else
                    outer = true;
            }
        }

        /// <summary>
        /// Works on a copy of the list, and is passed V despite the parameter name. The first loop
        /// removes, one per pass, spikes (a point whose two equal neighbours share an owner with
        /// it) and repeated consecutive points. The second loop then removes points lying on the
        /// segment between their neighbours. Both stop at two points. Example: A, B, A with a
        /// shared owner loses B, which becomes vyrastok.
        /// </summary>
        private List<SPoint> getPolygon(List<SPoint> VCleared)
        {
            bool error = true;
            List<SPoint> prepis = VCleared.ToList();
            SPoint zac, str, kon;
            int j = -1;
            while (error && prepis.Count > 2)
            {
                error = false;
                for (int i = 0; i < prepis.Count; i++)
                {
                    zac = prepis.ElementAt(i);
                    str = prepis.ElementAt((i + 1) % prepis.Count);
                    kon = prepis.ElementAt((i + 2) % prepis.Count);
                    j = (i + 1) % prepis.Count;

                    error = hasCommonOwner(zac, str, kon) && zac.Equals(kon);
                    if (error)
                    {
                        // Only the first spike's middle point is kept as vyrastok; later spikes
                        // are still removed.
                        if (vyrastok != null)
                            break;
                        else vyrastok = str;
                        break;
                    }
                    else
                    {
                        error = zac.Equals(str);
                        if (error)
                            break;
                    }
                }  
                if (error)
                    prepis.RemoveAt(j);
            }
            error = true;
            while (error && prepis.Count > 2)
            {
                error = false;
                for (int i = 0; i < prepis.Count; i++)
                {
                    zac = prepis.ElementAt(i);
                    str = prepis.ElementAt((i + 1) % prepis.Count);
                    kon = prepis.ElementAt((i + 2) % prepis.Count);
                    j = (i + 1) % prepis.Count;

                    error = lieOnOneLine(zac, str, kon);
                    if (error)
                        break;
            }

                if (error)
                    prepis.RemoveAt(j);
            }
            return prepis;
        }

        /// <summary>
        /// Measures the distance from the middle point to the segment joining its neighbours and
        /// compares it with Parameters.pointDeviation.
        /// </summary>
        private bool lieOnOneLine(SPoint sp1, SPoint sp2, SPoint sp3)
        {
            double deviation = Distances.distancePointLineSegment(sp1.Location, sp3.Location, sp2.Location);
            if (deviation < Parameters.pointDeviation)
                return true;
            return false;
        }


        
        //konstruktor 2
        public SimpleArea(List<SPoint> V, double Angle)
        {
            this.V = V;
            this.Angle = Angle;
            VCleared = getFaceWithoutUselessPoints(V);
        }

        /// <summary>
        /// Repeatedly removes the middle point of the first triple whose three points share an
        /// owner while the outer two differ, rescanning from the start after each removal. Example:
        /// A, B, C all owned by sensor S becomes A, C. A triple such as A, B, A is left, so spikes
        /// survive here.
        /// </summary>
        private List<SPoint> getFaceWithoutUselessPoints(List<SPoint> OriginalListSP)
        {
            bool error = true;
            List<SPoint> prepis = OriginalListSP.ToList();
            while (error && prepis.Count>2)
            {
                error = false;
                SPoint zac, str, kon;
                int j = -1;
                for (int i = 0; i < prepis.Count; i++)
                {
                    zac = prepis.ElementAt(i);
                    str = prepis.ElementAt((i + 1) % prepis.Count);
                    kon = prepis.ElementAt((i + 2) % prepis.Count);
                    j = (i + 1) % prepis.Count;

                    error = hasCommonOwner(zac, str, kon) && !zac.Equals(kon);
                    if (error)
                        break;
                }
                if (error)
                    prepis.RemoveAt(j);
            }

            return prepis;
        }

        //metoda kontroluje zda existuje spolocny vlastinik pre tri susedne body
        private bool hasCommonOwner(SPoint sp1, SPoint sp2, SPoint sp3)
        {
            // The owners common to both pairs are intersected, so one sensor must own all three
            // points.
            List<Sensor> common1 = sp1.getCommonOwners(sp2);
            List<Sensor> common2 = sp2.getCommonOwners(sp3);
            List<Sensor> common3 = SPoint.getCommon(common1, common2);
            if (common3.Count > 0)
                return true;
            return false;
        }

        public override string ToString()
        {
            string result = "Simple Area: ";
            result += "id aktualne:" + actualIndex.ToString();
            

            result += "V: ";
            foreach (SPoint i in V)
            {
                result += i.GraphIndex.ToString() +", ";
            }

            return result;
        }


        public void addEqSAreas(List<SimpleArea> sps)
        {
            foreach(SimpleArea sp in sps)
            {
                addEqSArea(sp);
            }
        }


        /// <summary>
        /// Duplicates are skipped by List.Contains, which compares by reference because SimpleArea
        /// does not override Equals.
        /// </summary>
        public void addEqSArea(SimpleArea sa)
        {
            if (!EquivalentSAreas.Contains(sa))
                EquivalentSAreas.Add(sa);
        }



        /// <summary>
        /// Walks each edge of V, including the closing edge from last to first, and keeps the
        /// distinct extra-edge indexes the special graph reports; -1 means the edge has none.
        /// </summary>
        internal void computeIndexesOfSpecEgdes(Graph.Graph<SPoint> SpecialGraph)
        {
            SPoint sp1;
            SPoint sp2;
            int index;

            List<int> indexes = new List<int>();
            for (int i = 0; i < V.Count; i++)
            {
                sp1 = V.ElementAt(i);
                sp2 = V.ElementAt((i+1) % V.Count);

                index = SpecialGraph.getIndexOfExtraEdge(sp1, sp2);

                if (index != -1)
                    if (!indexes.Contains(index))
                        indexes.Add(index);
            }
            this.indexesOfSpecEgdes = indexes;
        }

        /// <summary>
        /// Both areas need computeIndexesOfSpecEgdes to have run first; otherwise
        /// indexesOfSpecEgdes is null and the loop throws.
        /// </summary>
        internal static bool hasCommonExtraEdge(SimpleArea sa1, SimpleArea sa2)
        {
            foreach (int i in sa1.indexesOfSpecEgdes)
            {
                if (sa2.indexesOfSpecEgdes.Contains(i))
                    return true;
            }
            return false;
        }
    }
}
