/*
 * Finds the connected components of a Graph<T> by depth-first search and returns each component as
 * a list of vertex data. GetComponents resets the static visited list. For each unvisited vertex
 * it starts a new static component, which the recursive GetComponentWithVertex fills. Because this
 * state is static, calls must not overlap, and GetComponentWithVertex works only after
 * GetComponents has set up that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.Graph
{
    class GraphAlg<T>
    {
        static List<Vertex<T>> visited;
        static List<T> component;

        public static List<List<T>> GetComponents(Graph<T> graph)
        {
            List<List<T>> components = new List<List<T>>();


            visited = new List<Vertex<T>>();

            foreach (Vertex<T> u in graph.Vertices)
            {
                if (!visited.Contains(u))
                {
                    component = new List<T>();
                    GetComponentWithVertex(u, graph);
                    components.Add(component);
                }
            }

            return components;

        }

        public static void GetComponentWithVertex(Vertex<T> v, Graph<T> graph)
        {
            if (!visited.Contains(v))
            {
                component.Add(v.Data);
                visited.Add(v);

                foreach (Vertex<T> u in graph.neighbours(v))
                {

                    GetComponentWithVertex(u, graph);
                }
            }

        }

    }
}
