using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.Graph
{
    // oddelena trieda pre graf typu <T>
    public class Graph<T>
    {

        public List<Vertex<T>> Vertices; // vsetky vrcholy grafu


        public List<Vertex<T>> SpecialVertices; // specialne vrcholy grafu (napriklad vstupne vrcholy)
        
        /// <summary>
        /// This is the rotation angle of the configuration that the graph describes.
        /// </summary>
        public double angleOfConf;   // dana konfigurácia senzorovej siete  v smere 0-proti smeru 1. Suradnice XY
        
        public List<List<T>> Components;// komponenty v grafe

        // skopirovanie grafu i s polohami vrcholov aby bolo mozne manipulovat 
        public Graph<T> copyGraph()
        {
            // First every vertex is copied. Then every edge is recreated from the data values, so
            // the copy shares the data objects but has its own vertices and adjacency lists.
            Graph<T> copy = new Graph<T>();
            foreach (Vertex<T> v in Vertices)
            {
                copy.addVertex(v.Data);
            }
            foreach (Vertex<T> v in Vertices)
            {
                // addVertex returns the existing vertex when the data is already present, so these
                // repeated calls add nothing new.
                copy.addVertex(v.Data);
                foreach (Vertex<T> sv in v.Edges)
                {
                    copy.addVertex(sv.Data);
                    // Edges are looked up by data, so data values must be unique in the graph for
                    // the copy to match the source.
                    copy.addEdge(sv.Data, v.Data);
                }
            }
            return copy;
        }

        //najde komponenty v grafe a ulozí do this.Components

        public void findComponents()
        {
            Components = GraphAlg<T>.GetComponents(this);
        }

        // nastavi meno konfiguracie
        public void setName(string s)
        {
            name = s;
        }

        // vzdialenost dvoch vrcholov - iba pre data typu MyPoint
        public double getDistanceOfVertices(int v1Id, int v2Id)
        {
            Vertex<T> v1 = GetByIndex(v1Id);
            Vertex<T> v2 = GetByIndex(v2Id);
            // The casts through object are needed because T is an unconstrained generic type
            // parameter. Any other data type ends in the exception below.
            if ((object)v1.Data is MyPoint && (object)v2.Data is MyPoint)
            {
                return Distances.distance((MyPoint)(object)v1.Data, (MyPoint)(object)v2.Data);
            }
            throw new Exception("Nevhodne volanie metody pre vzdialenost vrcholov - da sa len pre typ dat MyPoint");
        }

        // zoznam kotviacich bodov - vyuziva sa pri hladaniu cyklov
        private List<List<Vertex<T>>> cycles = new List<List<Vertex<T>>>();  
        // pripadne meno konfiguracie
        public string name = "graph";

        // konstruktor
        public Graph()
        {
            
            SpecialVertices = new List<Vertex<T>>();
            // nacitanie indexov a vrcholov do zoznamu
            Vertices = new List<Vertex<T>>(400);
            // alokovanie velkosti pola kvoli vnorenemu foru \ pocet riadkov

            matrix = new bool[1000][];
            // This is a fixed 1000 x 1000 adjacency table. It matches the 1000-vertex limit
            // enforced in addVertex, and each vertex Index is used directly as a row and column.
            for (int i = 0; i < matrix.Length; i++)
            {
                bool[] arr = new bool[1000]; // pocet stlpcov

                // naplni pole
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j] = false;
                }

                matrix[i] = arr;
            }//for
            visited = new List<Vertex<T>>();
        }

        // prepise na retazec - vypisuje vrcholy a hrany
        public override string ToString()
        {
            string retval = "Vertices: ";
            foreach (Vertex<T> v in Vertices)
            {
                retval += v.Index.ToString() + ": " + v.ToString() + ",";
            }
            retval += "\r\nEdges:";
            foreach (Vertex<T> v in Vertices)
            {
                foreach (Vertex<T> v2 in neighbours(v))
                {
                    retval += " [" + v.Index.ToString() + ";" + v2.Index.ToString() + "] ";
                }

            }
            retval += "\r\nSorted Edges:";
            foreach (Vertex<T> v in Vertices)
            {
                retval += "\r\n" + v.Index + ": ";
                foreach (EdgeWithAngle ewa in v.EdgesWithAngles)
                {
                    retval += " [" + v.Index.ToString() + ";" + ewa.indexEVertex.ToString() + "]  uhol " + Math.Round(ewa.angle, 3);
                }
            }

            return retval;
        }

        // prida vsetky vrcholy z foru
        public void addVertexList(List<T> listOfVerexes)
        {
            foreach (T t in listOfVerexes)
            {
                addVertex(t);
            }

        }

        // skopiruje zoznam vrcholov
        public List<Vertex<T>> CopyListOfVertices(List<Vertex<T>> l)
        {
            List<Vertex<T>> tempf = new List<Vertex<T>>();

            foreach (Vertex<T> i in l)
            {
                tempf.Add(i);
            }
            return tempf;
        }

        // prida vrchol a do collekcie specialnych vrcholov
        public Vertex<T> addSpecialVertex(T t)
        {
            Vertex<T> v = addVertex(t);
            SpecialVertices.Add(v);
            return v;
        }

        // prida vrchol do grafu
        public Vertex<T> addVertex(T t)
        {
            // Adding data that is already present returns the existing vertex, so vertices stay
            // unique by Equals on their data.
            int index = GetIndexOfVertexWithData(t);
            if (index == -1)
            {
                // hladame volny index - volne miesto v poli
                for (int i = 0; i < 1000; i++)
                {
                    if (GetByIndex(i) == null)
                    {
                        Vertex<T> v = new Vertex<T>();
                        v.Data = t;
                        v.Index = i;


                        Vertices.Add(v);

                        return v;
                    }
                }
                // This is reached only when all indexes 0 through 999 are taken.
                throw new ArgumentException("Graph is full. It's allowed 1000 elements.");
            }
            else
            {
                return GetByIndex(index);
            }

        }

        // odstran vrchol.
        public void deleteVertex(int id)
        {
            Vertex<T> v = GetByIndex(id);

            // The deleted vertex is removed from its neighbours' edge and extra-edge lists and from
            // the special vertices before it leaves the graph, so nothing keeps a link to it.
            foreach (Vertex<T> vv in v.Edges)
            {
                vv.Edges.Remove(v);
                vv.ExtraEdges.Remove(v);
                vv.ExtraEdgeIndex.Remove(v.Index);
            }
            SpecialVertices.Remove(v);

            // The angle-sorted edges of every vertex are cleared, not only those of the deleted
            // vertex's neighbours. They must be built again before the clockwise traversal methods
            // are used.
            foreach (Vertex<T> vv in Vertices)
            {
                vv.EdgesWithAngles.Clear();
            }

            Vertices.Remove(v);

            // The row and the column of the freed index are both cleared, so a later vertex that
            // reuses the index starts with no edges.
            for (int i = 0; i < 1000; i++)
            {
                matrix[i][id] = false;
                matrix[id][i] = false;
            }
        }

        // vrati vrchol podla id
        public Vertex<T> GetByIndex(int id)
        {
            foreach (Vertex<T> v in Vertices)
            {
                if (v.Index == id)
                    return v;
            }
            return null;
        }

        // zoznam indexov vrcholov a ich dat
        public int GetIndexOfVertexWithData(T t)
        {
            foreach (Vertex<T> v in Vertices)
            {
                // Equality is decided by Equals on the data, so the result depends on how T
                // defines Equals.
                if (v.Data.Equals(t))
                    return v.Index;
            }
            return -1;
        }

        // najde vrchol podla jeho Dat
        public Vertex<T> GetVertexWithData(T t)
        {
            foreach (Vertex<T> v in Vertices)
            {
                if (v.Data.Equals(t))
                    return v;
            }
            return null;
        }

        // prida hranu pomocou dat
        public void addEdge(T t1, T t2)
        {
            Vertex<T> v1 = GetVertexWithData(t1);
            Vertex<T> v2 = GetVertexWithData(t2);


            // ak by nahodou spojil vrchol sam so sebou, tak sa nic moc neudeje
            if (v1 != null && v1.Equals(v2))
                return;

            if (v1 != null && v2 != null)
            {
                matrix[v1.Index][v2.Index] = true;
                matrix[v2.Index][v1.Index] = true;

                // The edge is added to both adjacency lists together, so checking only one side is
                // enough to avoid duplicate edges.
                if (!v1.Edges.Contains(v2))
                {
                    v1.Edges.Add(v2);
                    v2.Edges.Add(v1);
                }
            }
            else
                throw new ArgumentException("t1 or t2 doesn't exist in the graph");
        }


        // prida hranu pomocou vrchola
        public void addEdge(Vertex<T> v1, Vertex<T> v2)
        {
            // ak by nahodou spojil vrchol sam so sebou, tak sa nic moc neudeje
            if (v1.Equals(v2))
                return;

            // The lists are updated only when the edge is new, which keeps the edge lists free of
            // duplicates. The matrix is set in both directions so the graph stays undirected.
            if (!v1.Edges.Contains(v2))
            {
                v1.Edges.Add(v2);
                v2.Edges.Add(v1);

                matrix[v1.Index][v2.Index] = true;

                // z druhej strany
                matrix[v2.Index][v1.Index] = true;
            }
        }


        // odstráni hranu medzi v1 a v2
        public void deleteEdge(Vertex<T> v1, Vertex<T> v2)
        {
            // The edge is removed from the plain edges, the extra edges, the extra-edge index map
            // and both matrix directions, so none of these stores keeps a stale edge.
            v1.Edges.Remove(v2);

            v2.Edges.Remove(v1);

            v1.ExtraEdges.Remove(v2);
            v2.ExtraEdges.Remove(v1);

            v1.ExtraEdgeIndex.Remove(v2.Index);
            v2.ExtraEdgeIndex.Remove(v1.Index);

            matrix[v1.Index][v2.Index] = false;
            matrix[v2.Index][v1.Index] = false;

        }

        // vráti susedné vrcholy - vstupu vrchol
        // vrati list vrcholov s ktorými je spojený v1
        public List<Vertex<T>> neighbours(Vertex<T> v)
        {
            // A null vertex gives an empty list, so callers can pass the result of a failed
            // lookup.
            if (v == null)
                return new List<Vertex<T>>();

            // A copy is returned, so callers may change the graph while iterating over the result.
            return v.Edges.ToList();
        }

        public List<Vertex<T>> extraNeighbours(Vertex<T> v)
        {
            return v.ExtraEdges.ToList();
        }

        public int getIndexOfExtraEdge(Vertex<T> v1, Vertex<T> v2)
        {
            // The result is -1 when there is no extra edge from v1 to v2.
            if (v1.ExtraEdgeIndex.ContainsKey(v2.Index))
                return v1.ExtraEdgeIndex[v2.Index];

            return -1;
        }

        // vrati -1 pri nenajdeni
        public int getIndexOfExtraEdge(T t1, T t2)
        {
            Vertex<T> v1 = GetVertexWithData(t1);
            Vertex<T> v2 = GetVertexWithData(t2);

            return getIndexOfExtraEdge(v1, v2);
        }

        // test all paths všetky cesty
        // zapamatovanie sa - VISITED list vrcholov kde sme boli
        // ak uz tam sme, nenavstivujeme znovu
        private List<Vertex<T>> visited;

        // params - zaciatocny vrchol , initial - vrchol ktorý sa snažíme dosiahnuť
        public void dfs(Vertex<T> v, Vertex<T> initial)
        {
            // update zoznamu vrcholov ktoré boli navštívené
            visited.Add(v);

            foreach (Vertex<T> w in neighbours(v))
            {
                // Returning to the start vertex after more than two vertices counts as a cycle.
                // This excludes going back and forth along a single edge.
                if (w.Equals(initial) && visited.Count > 2)
                {
                    checkExistAndAddCycle();
                }
                if (!visited.Contains(w))
                    dfs(w, initial);
            }
            visited.Remove(v);
        }

        // vrati vsetky cykly v formate Vertex. T je EdgeWithAngle
        // pouziva sa iba pri hladani venca
        public List<List<Vertex<T>>> GetCycles()
        {
            searchCycles();

            return cycles;
        }

        // overí či už cyklus nie je v liste cyklov. Ak nie je, prida ho tam.
        private void checkExistAndAddCycle()
        {
            bool retbool = false;
            // pre vsetky cykly
            foreach (List<Vertex<T>> cycle in cycles)
            {
                // A cycle is recorded only if no stored cycle is the same up to rotation or
                // reversal. The path is copied because visited keeps changing as the search
                // continues.
                if (samecycle(cycle, visited))
                    retbool = true;
            }

            // skopíruje hodnoty
            List<Vertex<T>> visitedCopy = new List<Vertex<T>>();
            foreach (Vertex<T> v in visited)
            {
                visitedCopy.Add(v);
            }
            if (!retbool)
                cycles.Add(visitedCopy);
        }


        // Vstupom sú všetky cykly
        // vyhladavany - visited
        // initial - vrchol odkial sme zacali

        // funkcia hlada cykly
        // použitie knižnice dfs - depth first search
        /*
         * vstupom je graf - used für more vertexes to  be visited in one time
         */
        public void searchCycles()
        {
            // Every vertex is used as a start, so one cycle is found from each of its vertices and
            // in both directions. The samecycle check keeps only one of them. The running time
            // grows with the number of simple paths.
            visited = new List<Vertex<T>>();


            // pre vsetky vrcholy

            List<Vertex<T>> l2 = this.Vertices;
            foreach (Vertex<T> v1 in l2)
            {
                visited.Clear();

                dfs(v1, v1);
            }
        }





        // vo vnorenom foru prehladava, ci uz cyklus uz existuje

        // funkcia vráti pravdu v prípade že sa zonam list1 aspon raz rovna líbovolnej permutácii zoznamu list2
        // hlada teda, ci cykly nie su rovnake
        public bool samecycle(List<T> cycle1, List<T> cycle2)
        {

            // The data lists are wrapped in new vertices so the vertex comparison below can be
            // reused. The result then depends on how Vertex defines Equals.
            if (cycle1.Count != cycle2.Count)
                return false;
            List<Vertex<T>> ccycle1 = new List<Vertex<T>>();
            List<Vertex<T>> ccycle2 = new List<Vertex<T>>();
            foreach (T t in cycle1)
                ccycle1.Add(new Vertex<T>(t));

            foreach (T t in cycle2)
                ccycle2.Add(new Vertex<T>(t));

            return samecycle(ccycle1, ccycle2);
        }
        
        // funkcia vráti pravdu v prípade že sa zonam list1 aspon raz rovna líbovolnej permutácii zoznamu list2
        private static bool samecycle(List<Vertex<T>> cycle1, List<Vertex<T>> cycle2)
        {

            bool v = false;

            // For each position st where cycle2 holds the first element of cycle1, two alignments
            // are tried: a forward rotation and a reversed one. For example, ABCDE matches CDEAB
            // forward with st = 2, and it matches AEDCB reversed with st = 0.
            if (cycle1.Count != cycle2.Count)
                return v;

            // netreba kontrolovat 0
            for (int st = 0; st < cycle1.Count; st++)
            {
                v = false;

                //ak najde prvykrat rovnaky prvok

                if (cycle1.ElementAt(0).Equals(cycle2.ElementAt(st)))
                {
                    // jeho pocet zostava zachovany - ak sa zmeni na false, mozeme cyklus cesty odmietnut 
                    v = true;

                    for (int i = 0; i < cycle1.Count; i++)
                    {
                        // ak sa list pocas porovnania niekde nerovna, tak zmen "v" na false (list nie je rovnaka permutacia cesty)
                        if (!(cycle1.ElementAt(i).Equals(cycle2.ElementAt((st + i) % cycle1.Count))))
                        {
                            v = false;
                        }
                        
                    }//for
                    //skonci pretoze hladame iba jednu permutaciu


                    // ak sa v predoslom 
                    if (v == true)
                        return v;

                    v = true;
                    // ak prirpad to ide odzadu - keby bolo list1 = 5,4,3,2,1   list2 = 678..4..
                    for (int i = 0; i < cycle1.Count; i++)
                    {
                        // ak sa list pocas porovnania niekde nerovna, tak zmen "v" na false (list nie je rovnaka permutacia cesty)
                        if (!(cycle1.ElementAt((cycle1.Count - i) % cycle1.Count).Equals(cycle2.ElementAt((st + i) % cycle1.Count))))
                        {
                            v = false;
                        }
                    }//for
                    //skonci pretoze hladame iba jednu permutaciu

                    if (v == true)
                        return v;
                }//if
            }// st
            // Lists of the same length with no matching alignment are different cycles.
            return false;
        }

        #region "keepYourRightHand"

        /*
         * privseto samecle funkcia vrati TRUE ak je jedna cyklicka 
         * pamet¨ý(list1 : ABCDE, list2 CDEAB, DEABC atd...)
         * Potrebujem v tomto pripade, aby boli rozlísené 2 zoznamy : ABCDE a EDCBA . Aby sme vedeli ktory je hladani a ktorý prehladavany
         * tymto sa dostaneme k cyklom ktore sme jedine ze dosiahneme navstivenim VSETKYCH vrcholov v poradi hodinoveho odpritomenia 
         * 
         * Parametre -actual aktualny vrchol v ktorom sa nachadzame
         * VertexFromWeCome - z akeho vrcholu sme prisli
         * */


        // najde prveho nasledovníka ktorý sa nachádza v smere hodinových ruciciek
        internal Vertex<T> getFirstRightNeighbourClockwise(Vertex<T> actual, Vertex<T> VertexFromWeCome)
        {
            // najskor najde VertexFromWeCome v vrcholoch vrchola "actual"
            foreach (EdgeWithAngle ewa in actual.EdgesWithAngles)
            {
                // The turn is decided only by the order of EdgesWithAngles. The entry after the
                // incoming edge is chosen, wrapping to the first entry. For example, with three
                // entries and the incoming edge at position 2, position 0 is returned.
                if (ewa.indexEVertex == VertexFromWeCome.Index)
                {
                    // pokusi sa najst vrchol o jednu poziciu dalej
                    int i = actual.EdgesWithAngles.IndexOf(ewa);
                    i++;
                    
                    // v prípade že index bol na poslednej pozícii, index sa nastaví na začiatok, aby sme nevyhodili exception
                    i %= actual.EdgesWithAngles.Count;

                    EdgeWithAngle res = actual.EdgesWithAngles.ElementAt(i);

                    return GetByIndex(res.indexEVertex);
                }
            }

            // The result is null when the vertex we came from is not in the sorted edges of
            // actual, for example after deleteVertex has cleared them.
            return null;
        }
        #endregion

        #region 
        // parametre - aktualny vrchol a vrchol z ktoreho sme prisli
        internal EdgeWithAngle getFirstRightEdgeClockwise(Vertex<T> actual, Vertex<T> VertexFromWeCome)
        {
            // iba nasledovnikovi premením na int, zistim mu index a spravim + 1 a potom ho premením naspat na edge, vrátim edge.
            foreach (EdgeWithAngle ewa in actual.EdgesWithAngles)
            {
                // This uses the same rule as getFirstRightNeighbourClockwise, but it returns the
                // edge entry itself instead of looking up the target vertex.
                if (ewa.indexEVertex == VertexFromWeCome.Index)
                {
                    int i = actual.EdgesWithAngles.IndexOf(ewa);
                    i++;
                    i %= actual.EdgesWithAngles.Count;
                    EdgeWithAngle res = actual.EdgesWithAngles.ElementAt(i);
                    return res;


                }
            }
            return null;
        }

        // najde dalsiu hranu a vrati ju (aktualna hrana sa nachadza v parametraj)
        internal EdgeWithAngle GetNextEdgeWithAngle(EdgeWithAngle e0)
        {
            // v oboch pripadoch berie iba stranu s najnišším uhlom medzi vrcholmi
            return getFirstRightEdgeClockwise(this.GetByIndex(e0.indexEVertex), this.GetByIndex(e0.indexBVertex));
        }

        // najde nasledujucu hranu pri zadanom predchadzajucom vrchole
        internal EdgeWithAngle GetNextEdgeWithAngle(Vertex<T> previous, EdgeWithAngle e0)
        {
            // The turn is taken around the end vertex of e0, relative to the given previous vertex
            // rather than the begin vertex of e0.
            return getFirstRightEdgeClockwise(this.GetByIndex(e0.indexEVertex), previous);
        }
        #endregion



        // pole stringov - jednotlive hrany v grafe
        private bool[][] matrix;




    }//class
}//namespace
