using System;

namespace WindowsFormsApplication1.Graph
{
    /// <summary>
    /// Sorted by angle, then by end vertex index.
    /// </summary>
    public class EdgeWithAngle : IComparable
    {
        public int indexBVertex;
        public int indexEVertex;
        public double angle;
        public bool flagVisited;
        public override int GetHashCode()
        {
            return angle.GetHashCode() ^ indexEVertex;
        }

        /// <summary>
        /// konštruktor 
        /// </summary>
        /// <param name="id_b">index začiatočného vrcholu</param>
        /// <param name="id">index koncového vrcholu</param>
        /// <param name="angle_2">uhol</param>
        public EdgeWithAngle(int id_b, int id, double angle_2)
        {
            indexBVertex = id_b;
            indexEVertex = id;
            angle = angle_2;
        }

        /// <summary>
        /// Metóda override Equals.
        /// </summary>
        /// <param name="obj">instancia triedy Object</param>
        /// <returns>true ak sú prvky rovnaké, false v opačnom prípade</returns>
        public override bool Equals(object obj)
        {
            if(!(obj is EdgeWithAngle)) 
            {
                return false;
            }
            EdgeWithAngle edgo = (EdgeWithAngle)obj;
            // Compares only the angle and end vertex. indexBVertex, flagVisited and indexOFSpecial
            // are ignored.
            if (angle == edgo.angle && indexEVertex == edgo.indexEVertex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compare metóda.
        /// </summary>
        /// <param name="obj">EdgeWithAngle</param>
        /// <returns>Metóda vráti  1 prvý vrchol je väčší ako obj vrchol<br/> 
        /// metóda vráti 0 ak sú obe hrany rovnaké<br/>
        /// metóda vráti -1 ak je prvý vrchol menší ako vrchol obj</returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts before this edge. Any other argument must be an EdgeWithAngle,
            // or the access to edgo throws NullReferenceException.
            if (obj == null )
            {
                return 1;
            }
            EdgeWithAngle edgo = obj as EdgeWithAngle;
            if (angle > edgo.angle)
            {
                return 1;
            }
            if (angle < edgo.angle)
            {
                return -1;
            }
            if (angle == edgo.angle)
            {
                if (indexEVertex > edgo.indexEVertex)
                {
                    return 1;
                }
                if (indexEVertex < edgo.indexEVertex)
                {
                    return -1;
                }
                if (indexEVertex == edgo.indexEVertex)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// -1 until a special index is set.
        /// </summary>
        public int indexOFSpecial = -1;
    }

}
