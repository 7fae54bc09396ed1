/*
 * Graph vertex that carries a data item and an Index, ordinary and extra adjacency lists, a map of
 * extra-edge indices, and edges tagged with angles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.Graph
{
    public class Vertex<T>
    {
        
        public int Index;

        public T Data; //POINA:SENSORA

        public List<Vertex<T>> Edges = new List<Vertex<T>>(10);

        public List<Vertex<T>> ExtraEdges = new List<Vertex<T>>(10);

        public Dictionary<int, int> ExtraEdgeIndex = new Dictionary<int, int>();

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public List<EdgeWithAngle> EdgesWithAngles = new List<EdgeWithAngle>();

        public Vertex()
        {

        }

        public Vertex(T data)
        {
            this.Data = data;
        }

        public Vertex(T data, int id)
        {
            this.Data = data;
            this.Index = id;
        }

        /// <summary>
        /// Identity rests on Index alone, so two vertices with different Data but the same Index
        /// are equal. The visited.Contains checks in GraphAlg rely on this equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Vertex<T>))
                return false;

            var tempVertex = (Vertex<T>)obj;

            if (tempVertex.Index == this.Index)
                return true;

            return false;
        }

        public override string ToString()
        {
            // Every vertex prints as an empty string.
            return "";
        }



    }
}
