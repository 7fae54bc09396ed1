using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    /// <summary>
    /// Splits the areas by graph component and marks each as outer or inner.
    /// </summary>
    class ConfigurationParts
    {
        /// <summary>
        /// Tato funkcia robi to, ze rozdeli oblasti na zoznam zoznamov oblasti. Kde kazdy zoznam obsahuje oblasti jednej casti.
        /// Dalej programuejem pre kazdu oblast, ci je vnutornou alebo vonkajsou ci v danom komp. Teda, ze dostanu kazdy zoz. oblasti
        /// jedneho komponentu a prejdu pre kazdu z nich body komponenty a URCIA to. 
        /// Hlasim, ze projdu vsetky body az na jeden a ked neodpoveda ziadnemu, je to ten :). 
        /// </summary>
        /// <param name="SAreas"></param>
        /// <param name="InductedGraph"></param>
        /// <returns>Zoznam zoz.oblasti pre kazdu particiu.</returns>
        internal static List<List<SimpleArea>> makeParts(List<SimpleArea> SAreas, Graph<SPoint> InductedGraph)
        {
            List<List<SimpleArea>> PartList = new List<List<SimpleArea>>();
            //mam vektor komponentov(kazdy komponent je uloz. v zozname SPoty) 
            for (int i = 0; i < InductedGraph.Components.Count(); i++)//nakoniec teda mam zoznam zoznamov oblasti
            {
                PartList.Add(new List<SimpleArea>());
            }
            //1.mam vektor komponent a mam rozdelit oblasti

            foreach (SimpleArea singProb in SAreas)
            {
                for (int i = 0; i < InductedGraph.Components.Count(); i++)
                {
                    // An area's component is chosen by its first vertex.
                    if (InductedGraph.Components.ElementAt(i).Contains(singProb.V.First()))
                    {
                        PartList.ElementAt(i).Add(singProb);
                    }
                }
               
            }
            //2.k aztadym komponentu teraz mam oblasti
            for (int i = 0; i < InductedGraph.Components.Count(); i++)
            {
                findOuterForPart(PartList.ElementAt(i), InductedGraph.Components.ElementAt(i));
            }
            return PartList;
        }
        /// <summary>
        /// Jedine co robi moja funkcia je, ze rozhodne co je vonkajsia oblast a to len tak, ze vyskusa ci sa da 
        /// cez nejaku oblast stihnut ku kazdemy priesecniku. Ak av. jedna tak nie je derova zaroven nem ohu byt vonkajsou. A potom
        /// vsetky ktore neboli oznacene ako vonkajsie ale su vonkajsie - tak vonkajsie su. Inac su vnutorne
        /// </summary>
        /// <param name="part">Zoznam vsetkych oblasti ktore patria do danej castu</param>
        /// <param name="component">komponent, ktory danu parciu </param>
        private static void findOuterForPart(List<SimpleArea> part, List<SPoint> component)
        {
            // A component with no areas is skipped.
            if (part.Count() == 0) return;//toto je ooveeella horsie riesenie ale to neskor
            bool nenasli = false;
            foreach (SimpleArea sa in part)
            {
                // An already marked outer area ends the search.
                if (sa.outer) { nenasli = true; break; }
                // The outer area is the one whose polygon contains or touches every point of the
                // component.
                if (!sa.inner && AllSPInOrOnBorder(sa, component))
                {
                    sa.outer = true;
                    nenasli = true;
                    break;
                }
            }
            if (!nenasli)
            {
                // Each non-empty component must have an outer area; otherwise this throws.
                throw new Exception("nenasli sme vonkajsiu oblast pre dany komponent/particiu");
            }
            else
            {
                foreach (SimpleArea sa in part)
                {

                    // All remaining unmarked areas become inner.
                    if (!sa.outer && !sa.inner)
                    {
                        sa.inner = true;
                    }
                }
            }
        }



            private static bool AllSPInOrOnBorder(SimpleArea sa, List<SPoint> component)
        {
            foreach (SPoint sp in component)
            {
                if (!Possitions.lieInPolygon(sa.Polygon, sp) && !Possitions.lieOnBorder(sa.Polygon, sp))
                {
                    return false;
                }
            }
            return true;
        }



    }
  
}
