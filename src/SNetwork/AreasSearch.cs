/*
 * Finds areas bounded by cycles in point graphs, and the special areas of configurations.
 * searchAreas sorts each vertex's edges by angle and walks from edge to edge, starting at each
 * unvisited edge, to collect closed cycles of vertex indices. Each cycle becomes a SimpleArea
 * numbered by a shared static counter. getEmptyAreas builds small areas of one to three points
 * from overlaps, triple points and undefined events. searchSpecialAreas runs this search on each
 * configuration's SpecialGraph, splits the areas into parts, drops those that ItIsInCompletedGraph
 * accepts, and links areas that share extra edges as neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;


namespace WindowsFormsApplication1.SNetwork
{
    class AreasSearch
    {
        #region  globalne premenne

        /// <summary>
        /// Cycles of vertex indices from the latest searchAreas call; recreated on each call and
        /// filled by findNeighbouringFaces.
        /// </summary>
        private static List<List<int>> cycles;

        /// <summary>
        /// Shared counter for area indices; it is never reset here, so indices keep growing across
        /// every searchAreas call in a run.
        /// </summary>
        public static int areaIndex = 0;

        #endregion

        #region bezne rutiny

        public static List<SimpleArea> searchAreas(Graph<SPoint> IndGraph)
        {
            // Edges must be sorted before the walk, since findNeighbouringFaces follows
            // EdgesWithAngles.
            SortEdgesClockWise(IndGraph);
            cycles = new List<List<int>>(20);
            foreach (Vertex<SPoint> v in IndGraph.Vertices)
            {
                findNeighbouringFaces(v, IndGraph);
            }

            List<SimpleArea> result = new List<SimpleArea>(20);
            SPoint tempSP;
            List<SPoint> tempList;

            foreach (List<int> list in cycles)
            {
                tempList = new List<SPoint>(20);
                foreach (int int1 in list)
                {
                    tempSP = IndGraph.GetByIndex(int1).Data;
                    tempList.Add(tempSP);
                }
                SimpleArea tempSa = new SimpleArea(tempList);
                // Both indexes get the same value: an area built while the counter is 12 gets
                // index 12, and the counter moves to 13.
                tempSa.actualIndex = areaIndex;
                tempSa.index = areaIndex;
                areaIndex++;
                result.Add(tempSa);

            }
            return result;
        }


        public static void SortEdgesClockWise(Graph<SPoint> G)
        {
            foreach (Graph.Vertex<SPoint> v in G.Vertices)
            {
                sortEdgesOfVertex(G, v);
            }
        }
        #endregion

        #region pomocne rutiny

        /// <summary>
        /// da na triedeny zoznam hran EdgesWithAngles triedeny zoznam hran okolo zadaneho vrcholu podla ich uhlov v smere hodinovych ruciciek 
        /// </summary>
        /// <param name="g">graf ked mame doposial zneho len listy vertexov a neni tam ziadna hrana 
        /// </param>
        /// <param name="v1"> vertex</param>
        private static void sortEdgesOfVertex(Graph<SPoint> g, Vertex<SPoint> v1)
        {
            // Each neighbour is measured against a reference point one unit below the vertex in y.
            List<Vertex<SPoint>> retList = g.CopyListOfVertices(v1.Edges);
            MyPoint myt1 = v1.Data.Location;
            MyPoint ref1 = new MyPoint(myt1.x, myt1.y - 1);
            foreach (Vertex<SPoint> v2 in retList)
            {
                double result = Angles.angleTriangle(ref1, myt1, v2.Data.Location);
                // The 360 subtraction gives neighbours with smaller x the other half of the turn,
                // so a value of 90 stays 90 for a neighbour on the right and becomes 270 for one
                // on the left.
                if (myt1.x > v2.Data.Location.x)
                {
                    result = 360 - result;
                }
                EdgeWithAngle ewa = new EdgeWithAngle(v1.Index, v2.Index, result);
                // The Contains check keeps a repeated call from adding the same edge twice; Sort
                // then orders by EdgeWithAngle's own comparison.
                if (!v1.EdgesWithAngles.Contains(ewa))
                v1.EdgesWithAngles.Add(ewa);
            }
            v1.EdgesWithAngles.Sort();
        }

        /// <summary>
        /// Najde v grafe vsetky tie najlavejsie obiehajuce cykly. Tie by mali tvorit hranice oblasti. Cykly 
        /// vlozi do cykles.
        /// </summary>
        private static void findNeighbouringFaces(Vertex<SPoint> v, Graph<SPoint> G)
        {
            List<int> currenCycle;
            foreach (EdgeWithAngle edge in v.EdgesWithAngles)
            {
                // Visited flags stay on the edge objects, so a cycle already walked from another
                // vertex is not walked again.
                if (!edge.flagVisited)
                {
                    currenCycle = new List<int>(20);
                    edge.flagVisited = true;
                    // A cycle starts with the end vertex of its first edge and ends when the walk
                    // returns to that edge, so a walk A→B, B→C, C→A gives the cycle B, C, A.
                    currenCycle.Add(edge.indexBVertex);
                    EdgeWithAngle tempEdge;
                    for (tempEdge = G.GetNextEdgeWithAngle(edge); !edge.Equals(tempEdge); 
                                                                        tempEdge = G.GetNextEdgeWithAngle(tempEdge))
                    {
                        tempEdge.flagVisited = true;
                        currenCycle.Add(tempEdge.indexBVertex);
                    }
                    cycles.Add(currenCycle);
                }
            }
        }

        /// <summary>
        /// Null Overlaps yields an empty list with no triple search; an empty non-null list still
        /// runs the triple search.
        /// </summary>
        public static List<SimpleArea> getEmptyAreas(Configuration conf)
        {
            List<SimpleArea> resultList = new List<SimpleArea>();
            if (conf.Overlaps != null)
            {
                if (conf.Overlaps.Count > 0)
                {
                    resultList = makeEmptyAreasFromOverlaps(conf);
                }
                foreach (SimpleArea sa in searchIntersecionsOfThree(conf))
                {
                    resultList.Add(sa);
                }
            }
            return resultList;
        }

        private static List<SimpleArea> makeEmptyAreasFromOverlaps(Configuration conf)
        {
            List<SimpleArea> areaList = new List<SimpleArea>(conf.Overlaps.Count);
            List<SPoint> SPList;
            foreach (Events.Overlap ov in conf.Overlaps)
            {
                SPList = new List<SPoint>(2);
                // Each overlap becomes a two-point area from the SPoints at its segment ends,
                // tagged with the configuration angle.
                SPList.Add(conf.GetSPWithLoc(ov.ls.b));
                SPList.Add(conf.GetSPWithLoc(ov.ls.e));
                areaList.Add(new SimpleArea(SPList, conf.angle));
            }
            return areaList;
        }

        private static List<SimpleArea> searchIntersecionsOfThree(Configuration conf)
        {
            List<SimpleArea> areaList = new List<SimpleArea>(4);
            List<SPoint> SPList;
            foreach (SPoint sp in conf.SPs)
            {
                // A point owned by more than two sensors becomes a one-point area.
                if (sp.Owners.Count > 2)
                {
                    SPList = new List<SPoint>() { sp };
                    areaList.Add(new SimpleArea(SPList, conf.angle));
                }

            }

            foreach (Events.Event ev in conf.Events)
            {
                // Only UNDEFINED events become areas, and a null result from makeSAreasFromUndef
                // is skipped.
                if (ev.type == Events.Event.UNDEFINED)
                {
                    SimpleArea tempArea = makeSAreasFromUndef(ev, conf);
                    if (tempArea != null)
                    {
                        areaList.Add(tempArea);
                    }
                }
            }
            return areaList;

        }

        private static SimpleArea makeSAreasFromUndef(Events.Event ev, Configuration conf)
        {
            // Throws unless the event has exactly three acters, then takes the common SPoints of
            // each of the three sensor pairs.
            if (ev.Acters.Count != 3) throw new Exception("Akteri maju byt prave traja!");
            Sensor s1 = ev.Acters.ElementAt(0);
            Sensor s2 = ev.Acters.ElementAt(1);
            Sensor s3 = ev.Acters.ElementAt(2);
            List<SPoint> resultList;
            List<SPoint> l1, l2, l3;

            l1 = conf.getCommonSP(s1, s2);
            l2 = conf.getCommonSP(s2, s3);
            l3 = conf.getCommonSP(s1, s3);
            // An area is built only when each pair shares exactly one point, and repeated points
            // are dropped: P, Q, P gives [P, Q] and P three times gives [P]. Otherwise null is
            // returned.
            if (l1.Count == 1 && l2.Count == 1 && l3.Count == 1)
            {
                resultList = new List<SPoint>(3);
                resultList.Add(l1.ElementAt(0));
                if (!resultList.Contains(l2.ElementAt(0)))
                {
                    resultList.Add(l2.ElementAt(0));
                }
                if (!resultList.Contains(l3.ElementAt(0)))
                {
                    resultList.Add(l3.ElementAt(0));

                }
                return new SimpleArea(resultList, conf.angle);
            }
            return null;
        }


        /// <summary>
        /// Returns the first area whose V holds a point equal to sPoint, or null when none does.
        /// </summary>
        private static SimpleArea getAreaWithSP(List<SimpleArea> result, SPoint sPoint)
        {
            foreach (SimpleArea sa in result)
                foreach (SPoint sp in sa.V)
                {
                    if (sPoint.Equals(sp))
                        return sa;
                }
            return null;

        }
        #endregion

        #region specialne oblasti (v dalsich konfiguraciach)

        /// <summary>
        /// najde vsetky oblasty v dalsich konfiguraciach AdditionalConf. Vrati to v ich zozname
        /// </summary>
        /// <param name="AdditionalConfigs">mensie konfiguracie pre ktore hladame oblasti</param>
        internal static void searchSpecialAreas(List<Configuration> AdditionalConfigs)
        {
            foreach (Configuration Conf in AdditionalConfigs)
            {
                if (Conf.SpecialGraph != null)
                {
                    //1.najst vsetky
                    List<SimpleArea> tempDel = new List<SimpleArea>();
                    Conf.SpecialSAreas = searchAreas(Conf.SpecialGraph);
                    // makeParts sorts the areas by component and marks outer and inner ones. It
                    // runs before the removal below, so SpecialParts still holds the dropped
                    // areas.
                    Conf.SpecialParts = ConfigurationParts.makeParts(Conf.SpecialSAreas, Conf.SpecialGraph);
                    
                    foreach (SimpleArea sa in Conf.SpecialSAreas)
                    {
                        if (ItIsInCompletedGraph(sa, Conf.SpecialGraph))
                        {
                            tempDel.Add(sa);
                        }
                        sa.Angle = Conf.angle;
                    }
                    // Removal waits for a second loop because removing from SpecialSAreas while
                    // iterating over it would throw.
                    foreach (SimpleArea sa in tempDel)
                    {
                        Conf.SpecialSAreas.Remove(sa);
                    }
                  
                }

            }

            // A separate pass, so that every area has its extra-edge indexes and an empty
            // neighbour list before any pair is compared.
            foreach (Configuration Conf in AdditionalConfigs)
            {
                if (Conf.SpecialGraph != null)
                {
                    //1.-krok najst extra hrany v oblastiach
                    foreach (SimpleArea sa in Conf.SpecialSAreas)
                    {
                        sa.computeIndexesOfSpecEgdes(Conf.SpecialGraph);
                        sa.neighbours = new List<int>();
                    }

                    //2.najst susedy v extra grafe 
                    foreach (SimpleArea sa1 in Conf.SpecialSAreas)
                    {
                        foreach (SimpleArea sa2 in Conf.SpecialSAreas)
                        {
                            // For two distinct areas sharing an extra edge, each records the
                            // other's index, and then their lists are merged both ways. After A
                            // and B match, each list holds both indexes, its own included.
                            if (!sa1.Equals(sa2) && SimpleArea.hasCommonExtraEdge(sa1, sa2))
                            {
                                if (!sa2.neighbours.Contains(sa1.index))
                                {
                                    sa2.neighbours.Add(sa1.index);
                                }
                                if (!sa1.neighbours.Contains(sa2.index))
                                {
                                    sa1.neighbours.Add(sa2.index);
                                }
                                //znovu 
                                foreach (int i in sa1.neighbours)
                                {
                                    if (!sa2.neighbours.Contains(i))
                                    {
                                        sa2.neighbours.Add(i);
                                    }
                                }
                                foreach (int i in sa2.neighbours)
                                {
                                    if (!sa1.neighbours.Contains(i))
                                    {
                                        sa1.neighbours.Add(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when one SPoint equivalent to the area's first vertex at the graph's angle
        /// covers the whole area, and that point's GraphIndex equals the extra-edge index of one of
        /// the area's sides.
        /// </summary>
        private static bool ItIsInCompletedGraph(SimpleArea sa, Graph<SPoint> SpecialGraph)
        {
            SPoint sp1;
            SPoint sp2;
            int tempIntex;
            SPoint specialSP = null;
            List<SPoint> listOfEqSp = sa.V.First().getEqSPsWithAngle(SpecialGraph.angleOfConf);
            bool findEqSP = false; bool included = false;

            // A candidate covers the area when every vertex has it as an equivalent or is marked
            // speacial or AddedAsEventLocation, and the first such candidate is used. With no
            // equivalents the result is false.
            foreach (SPoint testedSP in listOfEqSp)
            {
                included = true;
                
                foreach (SPoint sp in sa.V)
                {
                    if (!sp.hasEqSP(testedSP) && !sp.speacial && !sp.AddedAsEventLocation )
                    {
                        included = false;
                        break;
                    }
                }
                if (included)
                {
                    findEqSP = true;
                    specialSP = testedSP;
                    break;
                }
            }

            if (!findEqSP) return false;

            //1.) spravim vektor extra hran z oblasti
            for (int i = 0; i < sa.V.Count; i++)
            {
                sp1 = sa.V.ElementAt(i);
                // The modulo wraps the last vertex back to the first, so a three-vertex area
                // checks sides 0-1, 1-2 and 2-0.
                sp2 = sa.V.ElementAt((i + 1) % sa.V.Count);
                tempIntex = SpecialGraph.getIndexOfExtraEdge(sp1, sp2);
                if (tempIntex == specialSP.GraphIndex) return true;

            }
            return false;
        }
        #endregion

    }
}
