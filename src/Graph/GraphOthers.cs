/*
 * Helpers for a graph of SPoint vertices. One part checks whether two closed point cycles share a
 * directed edge. The other adds "extra" edges between vertices and records each one, tagged with
 * an integer, on both endpoints. Lists are read as cycles, so index i is paired with (i+1) mod
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.Others;

namespace WindowsFormsApplication1.Graph
{
    class GraphOthers
    {
        /// <summary>
        /// vrati true ak niektora hrana a->b zo zoznamu <paramref name="List1"/> existuje aj v <paramref name="List2Bigger"/>.
        /// </summary>
        /// <param name="List1"></param>
        /// <param name="List2Bigger"></param>
        /// <returns></returns>
        internal static bool hasCommonOriginalHalfEdge(List<SPoint> List1, List<SPoint> List2Bigger)
        {
            // Each consecutive pair of List1 is checked, including the last-to-first pair, as a
            // directed edge. Only the same direction counts, so [a,b] matches [.., a, b, ..] but
            // not [.., b, a, ..]. An empty List1 returns false.
            for (int i = 0; i < List1.Count();i++ )
                if (hasEdge(List1.ElementAt(i), List1.ElementAt((i+1)%List1.Count), List2Bigger)) return true;
            return false;
        }

        /// <summary>
        /// Looks for sPoint immediately followed by sPoint_2, with the last element wrapping to the
        /// first, using SPoint.Equals.
        /// </summary>
        private static bool hasEdge(SPoint sPoint, SPoint sPoint_2, List<SPoint> List)
        {
            for (int i = 0; i < List.Count(); i++)
                if (List.ElementAt(i).Equals(sPoint) && List.ElementAt((i + 1) % List.Count()).Equals(sPoint_2)) return true;
            return false;
        }

        /// <summary>
        /// Finds the vertices holding the two points and hands them to the vertex overload.
        /// </summary>
        internal static void addExtraEdge(SPoint sp1, SPoint sp2,int p , Graph<SPoint> graph)
        {
            Vertex<SPoint> v1 = graph.GetVertexWithData(sp1);
            Vertex<SPoint> v2 = graph.GetVertexWithData(sp2);
            addExtraEdge(v1, v2,p, graph);
        }

        internal static void addExtraEdge(Vertex<SPoint> v1, Vertex<SPoint> v2, int p, Graph<SPoint> graph)
        {
            // Self-loops are refused before anything is added to the graph.
            if (v1.Equals(v2)) return;
            graph.addEdge(v1,v2);
            // The graph edge is added on every call, but the extra-edge bookkeeping is written
            // only once per pair. When it is written, each vertex lists the other and stores p
            // under the other vertex's Index.
            if (!v1.ExtraEdges.Contains(v2))
            {
                v1.ExtraEdges.Add(v2);
                v2.ExtraEdges.Add(v1);
                v1.ExtraEdgeIndex.Add(v2.Index, p);
                v2.ExtraEdgeIndex.Add(v1.Index, p);
            }
        }

        private class NewEdges
        {
            public Vertex<SPoint> vv1, vv2;
            public SPoint sp;
            public NewEdges(Vertex<SPoint> vv1, Vertex<SPoint> vv2, SPoint sp)
            {
                this.vv1 = vv1;
                this.vv2 = vv2;
                this.sp = sp;
            }
        }
    }
}
