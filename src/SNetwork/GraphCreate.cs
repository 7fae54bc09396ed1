/*
 * Builds undirected graphs of SPoints from a Configuration. Each sensor becomes a chain of edges
 * from its begin SP, through the SPs at its sorted inner points, to its end SP. Every SP then
 * records its vertex index. makeSpecialGraphs fills the SpecialGraph of the extra configurations
 * on either side of each configuration. It copies the induced graph, adds extra edges joining SPs
 * that are equivalent at the new angle, and splits edges where an extra edge crosses or touches
 * another. Several methods rotate the shared network in Program.cloud, so the angle left behind is
 * the last one used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    class GraphCreate
    {
        /// <summary>
        /// Rotates the shared network of Program.cloud to conf.angle, then builds exactly as
        /// makeGraph does.
        /// </summary>
        public static Graph<SPoint> makeSpecialGraph(Configuration conf)
        {
            Program.cloud.sn.rotateNetworkAndSearchInters(conf.angle);
            Graph<SPoint> g = new Graph<SPoint>();
            foreach (Sensor s in conf.Sensors)
            {
                SPoint spb = conf.GetSPWithLoc(s.b );
                if (spb == null)
                {
                    throw new Exception("Musi existovat taky SP s lokalizaciou s.b");
                }
                g.addVertex(spb);
                SPoint spe = conf.GetSPWithLoc(s.e );
                if (spe == null)
                {
                    throw new Exception("Musi existovat taky SP s lokalizaciou s.e");
                }
                g.addVertex(spe);
                SPoint before = spb;
                foreach (MyPointWithDist mpwd in s.ActualSPsWithDist)
                {
                    SPoint sp = conf.GetSPWithLoc(mpwd.location );
                    g.addVertex(sp);
                    g.addEdge(before, sp);
                    before = sp;
                }
                if (s.ActualSPsWithDist.Count == 0)
                {
                    g.addEdge(spb, spe);
                }
                else
                {
                    g.addEdge(before, spe);
                }
            }

            foreach (SPoint sp in conf.SPs)
            {
                sp.GraphIndex = g.GetIndexOfVertexWithData(sp);
            }

            return g;
        }

        public static Graph<SPoint> makeGraph(Configuration conf)
        {
            Graph<SPoint> g = new Graph<SPoint>();
            foreach (Sensor s in conf.Sensors)
            {
                // A sensor endpoint with no SP at its location aborts the whole build with an
                // exception.
                SPoint spb = conf.GetSPWithLoc(s.b );
                if (spb == null)
                {
                    throw new Exception("Musi existovat taky SP s lokalizaciou s.b");
                }
                g.addVertex(spb);
                SPoint spe = conf.GetSPWithLoc(s.e );
                if (spe == null)
                {
                    throw new Exception("Musi existovat taky SP s lokalizaciou s.e");
                }
                g.addVertex(spe);
                // The chain takes ActualSPsWithDist in list order, which sortIntersections has
                // sorted. For example, two inner points p1 and p2 give the edges b-p1, p1-p2 and
                // p2-e.
                SPoint before = spb;
                foreach (MyPointWithDist mpwd in s.ActualSPsWithDist)
                {
                    SPoint sp = conf.GetSPWithLoc(mpwd.location );
                    g.addVertex(sp);
                    g.addEdge(before, sp);
                    before = sp;
                }
                // With no inner points, before is still spb, so both branches add the single edge
                // b-e.
                if (s.ActualSPsWithDist.Count == 0)
                {
                    g.addEdge(spb, spe);
                }
                else
                {
                    g.addEdge(before, spe);
                }
            }

            // This runs only after every sensor is added, so each index is taken from the finished
            // graph. makeSpecialGraphToNextAddConf later passes sp1.GraphIndex to addExtraEdge.
            foreach (SPoint sp in conf.SPs)
            {
                sp.GraphIndex = g.GetIndexOfVertexWithData(sp);
            }

            return g;
        }

        /// <summary>
        /// addconfs is read in steps of three per configuration. Entry 3i gets a graph linked to
        /// conf i, and entry 3i+2 one linked to conf i+1, wrapping to conf 0 for the last i. With 3
        /// configurations, i = 2 uses entries 6 and 8, and entry 8 links to conf 0, so 9 entries
        /// are needed.
        /// </summary>
        public static void makeSpecialGraphs(List<Configuration> confs, List<Configuration> addconfs)
        {
            // Fewer than two configurations leaves every SpecialGraph unchanged.
            if (confs.Count < 2)//nie su dva za sebou idici
            {
                return;
            }

            for (int i = 0; i < confs.Count; i++)
            {
                Configuration before = addconfs.ElementAt(i * 3);  //betbefbetmefbetafbetmaf
                before.SpecialGraph = makeSpecialGraphToNextAddConf(before, confs.ElementAt(i));
                // Components are computed only once the graph's extra edges and splits are all in
                // place.
                before.SpecialGraph.findComponents();

                Configuration after = addconfs.ElementAt(i * 3 + 2);  //betbefbetmefbetafbetmaf
                after.SpecialGraph = makeSpecialGraphToNextAddConf(after, confs.ElementAt((i+1)%confs.Count));
                after.SpecialGraph.findComponents();
            }
            
        }

        /// <summary>
        /// Works on a copy of nextaddconf's InductedGraph, taken after rotating the network to that
        /// configuration's angle. The copy is tagged with the angle of conf. For each SP of conf,
        /// the SPs equivalent to it at the new angle are joined pairwise by extra edges carrying
        /// that SP's GraphIndex. Pairs that are already neighbours are skipped. Finally, crossings
        /// of those edges are resolved.
        /// </summary>
        private static Graph<SPoint> makeSpecialGraphToNextAddConf(Configuration nextaddconf, Configuration conf)
        { //konfig s pootocenym uhlom
            Program.cloud.sn.rotateNetworkAndSearchInters(nextaddconf.angle);
            Graph<SPoint> specialGraph = nextaddconf.InductedGraph.copyGraph();
            specialGraph.angleOfConf = conf.angle;
            //graf s nasledujucim uhlom

            foreach (SPoint sp1 in conf.SPs)
            {  //nove body so spolocnym vertexom tu
                List<SPoint> neweq = sp1.getEqSPsWithAngle(nextaddconf.angle);
                foreach (SPoint spn in neweq)
                {
                    // Every pair is visited in both orders, and an SP is never paired with itself.
                    foreach (SPoint spn2 in neweq)
                    {
                        if (!spn.Equals(spn2))
                        {
                            List<Vertex<SPoint>> nbrs = specialGraph.neighbours(specialGraph.GetVertexWithData(spn));
                            Vertex<SPoint> spnV2 = specialGraph.GetVertexWithData(spn2);
                            if (!nbrs.Contains(spnV2))  //nie su susedmi v grafe
                            {
                                GraphOthers.addExtraEdge(spn, spn2, sp1.GraphIndex, specialGraph);   //pridanie extra hrany

                            }
                        }
                    }
                }
            }
            computeIntersectionsINGraph(specialGraph);
            return specialGraph;
        }

        /// <summary>
        /// A pending split. Extra edge sv1-sv2 is cut at sp. nv1-nv2 is the ordinary edge it
        /// crosses, or null when sp coincides with an endpoint of that edge and only the extra edge
        /// is cut.
        /// </summary>
        private class NewEdges
        {
            public Vertex<SPoint> sv1, sv2, nv1, nv2;
            public SPoint sp;
            public bool special;

            public NewEdges(Vertex<SPoint> sv1, Vertex<SPoint> sv2,
                Vertex<SPoint> vv1, Vertex<SPoint> vv2, SPoint sp, bool special)
            {
                this.nv1 = vv1;
                this.nv2 = vv2;
                this.sv1 = sv1;
                this.sv2 = sv2;
                this.sp = sp;
                this.special = special;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Records match when sp is equal and the extra edges match in either order. Their
            /// crossed edges must also both be null or match in either order. List.Contains relies
            /// on this, so the same crossing found from either side of an edge is queued once.
            /// </summary>
            public override bool Equals(object obj) {   //necrtko :]
                if (!(obj is NewEdges))
                    return false;
                NewEdges another = obj as NewEdges;

                if (another.sp.Equals(this.sp))
                    if (another.sv1.Equals(this.sv1) && another.sv2.Equals(this.sv2)
                        || another.sv1.Equals(this.sv2) && another.sv2.Equals(this.sv1))
                    {
                        if (this.nv1 == null && another.nv1 == null)
                        {
                            return true;
                        }
                        if (this.nv1 == null || another.nv1 == null)
                        {
                            return false;
                        }
                        if (this.nv1.Equals(another.nv1) && this.nv2.Equals(another.nv2))  
                        {
                            return true;
                        }
                        if (this.nv1.Equals(another.nv2) && this.nv2.Equals(another.nv1))  
                        {
                            return true;
                        }
                    }
                return false;
            }
        }

        /// <summary>
        /// First pass: for each extra edge, every edge of another vertex that is not one of that
        /// vertex's extra edges is intersected with it, and a NewEdges record is queued per meeting
        /// point. Second pass: each record is applied. The extra edge is replaced by two halves
        /// through the meeting vertex, and a crossed ordinary edge is replaced by two plain edges
        /// through that vertex.
        /// </summary>
        private static void computeIntersectionsINGraph(Graph<SPoint> specialGraph)
        {
            MyPoint mp;
            Vertex<SPoint> v;
            SPoint sp;
            NewEdges newE;
            List<NewEdges> newEdges = new List<NewEdges>();

            foreach (Vertex<SPoint> ex1Vrt in specialGraph.Vertices)
            {
                foreach (Vertex<SPoint> ex2Vrt in ex1Vrt.ExtraEdges)
                {
                    foreach (Vertex<SPoint> vrt in specialGraph.Vertices)
                    {
                        // Edges sharing an endpoint with the extra edge are skipped, since they
                        // meet it at that endpoint.
                        if (!vrt.Equals(ex1Vrt) && !vrt.Equals(ex2Vrt))
                        {
                            foreach (Vertex<SPoint> neighb in vrt.Edges)
                            {
                                if (!neighb.Equals(ex1Vrt) && !neighb.Equals(ex2Vrt) && !neighb.Equals(vrt)
                                    && ! vrt.ExtraEdges.Contains(neighb))   //vrchol v2 nie je jeho extra hrana
                                { //vypocita varcholy hrany sa prekryvaju
                                    // A null result means the two segments do not meet.
                                    mp = IntersectionMath.Intersection(ex1Vrt.Data.Location, ex2Vrt.Data.Location, vrt.Data.Location, neighb.Data.Location);
                                    if (mp != null)
                                    {
                                        // A temporary SP at the meeting point, with vrt's angle,
                                        // used to compare against vertex data and to look up or
                                        // create the split vertex.
                                        sp = new SPoint(null, null, null, vrt.Data.Angle, mp);

                                        // A meeting point equal to an endpoint of vrt-neighb only
                                        // touches that edge, so only the extra edge is cut there.
                                        if (sp.Equals(vrt.Data)  || sp.Equals(neighb.Data))
                                        { //na hrane vsak sa prekrivajue, ale nie pretinaju sa priesecik je na hrane

                                            newE = new NewEdges(ex1Vrt, ex2Vrt, null, null, sp, false);
                                            if (!newEdges.Contains(newE))
                                                newEdges.Add(newE);
                                                
                                        }
                                        else
                                        { //krizuju sa 4 vrcholy
                                            
                                            newE = new NewEdges(ex1Vrt, ex2Vrt, vrt, neighb, sp, false);
                                            if (!newEdges.Contains(newE))
                                                newEdges.Add(newE);
                                        }
                                    }//intersection mp!=null
                                }//4 vrcholy su odlisne
                            }//neighb z vrt
                        }//vertex z vertices grafu, co sa liseji od 2 v
                    }//vertex z vertices grafu
                }//extra edge z v
            }//vertex v
            if (newEdges.Count > 0)
            {
                //pridaj hrany z v do grafu, co sa prekryvaju.
                //vypocita vrcholy hrany, co sa prekrivaju
                int ind;
                int ind2;
                foreach (NewEdges ne in newEdges)
                {
                    if (ne.nv1 == null)
                    {   //nepretina sa 
                        // The extra edge's index is read before deletion, so both halves keep it.
                        ind = specialGraph.getIndexOfExtraEdge(ne.sv1, ne.sv2);
                        specialGraph.deleteEdge(ne.sv1, ne.sv2);  //zmaze a vzniknu 2
                        
                        // The touched endpoint already exists, so its vertex is looked up by data.
                        v = specialGraph.GetVertexWithData(ne.sp); //try if same point was added with addspecialvertex
                        GraphOthers.addExtraEdge(ne.sv1, v, ind, specialGraph);
                        GraphOthers.addExtraEdge(ne.sv2, v, ind, specialGraph);
                    }
                    else
                    {   //krizi sa
                        ind2 = specialGraph.getIndexOfExtraEdge(ne.sv1, ne.sv2);
                        specialGraph.deleteEdge(ne.sv1, ne.sv2);  //zmaze a vzniknu 2

                        specialGraph.deleteEdge(ne.nv1, ne.nv2);  //zmaze aby sa vypocital priesecik

                        // Reuses a vertex when an earlier record already created one at an equal
                        // point.
                        v = specialGraph.GetVertexWithData(ne.sp);
                        if (v == null) //vznika novy priesecik
                        {
                            // A new crossing gets a special vertex, and its SP is given that
                            // vertex's index and flagged.
                            v = specialGraph.addSpecialVertex(ne.sp);
                            ne.sp.GraphIndex = v.Index;  
                            ne.sp.speacial = true;//je mimo period lebo nemal index v confConfiguration
                        }

                        GraphOthers.addExtraEdge(ne.sv1, v, ind2, specialGraph);
                        GraphOthers.addExtraEdge(ne.sv2, v, ind2, specialGraph);

                        // The crossed ordinary edge becomes two plain edges meeting at v.
                        specialGraph.addEdge(ne.nv2, v);  //ind nevyuziva lebo predpoklad je ze neextra hrany budu rozlicenj
                        specialGraph.addEdge(ne.nv1, v);
                    }
                    // Later splits of an edge split here go to the half that holds their point.
                    Vertex<SPoint> s1 = ne.sv1, s2 = ne.sv2, n1 = ne.nv1, n2 = ne.nv2;
                    foreach (NewEdges later in newEdges)
                    {
                        if (later.sv1.Equals(s1) && later.sv2.Equals(s2) || later.sv1.Equals(s2) && later.sv2.Equals(s1))
                        {
                            // Distances are compared from the record's sv1. If the later point is
                            // nearer to it than v is, that point lies on the sv1-v half, so sv2
                            // becomes v; otherwise sv1 does. For example, with sv1 at 0, v at 5
                            // and a later point at 2, 2 < 5, so the record now targets sv1-v. The
                            // applied record matches itself too, and is rewritten after use.
                            if (Distances.distance(later.sv1.Data.Location, later.sp.Location) < Distances.distance(later.sv1.Data.Location, v.Data.Location))
                                later.sv2 = v;
                            else
                                later.sv1 = v;
                        }
                        if (n1 != null && later.nv1 != null && (later.nv1.Equals(n1) && later.nv2.Equals(n2) || later.nv1.Equals(n2) && later.nv2.Equals(n1)))
                        {
                            // The same rule applied to the crossed edge, measured from nv1.
                            if (Distances.distance(later.nv1.Data.Location, later.sp.Location) < Distances.distance(later.nv1.Data.Location, v.Data.Location))
                                later.nv2 = v;
                            else
                                later.nv1 = v;
                        }
                    }
                }
            }
            
        }
        
    }
}
