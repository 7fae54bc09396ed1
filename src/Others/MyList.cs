/*
 * Generic list helpers that treat lists either as sets or as cycles. SameLists compares two lists
 * as cyclic sequences in either direction. SubCycle asks whether a shorter list appears as a
 * contiguous run, wrapping allowed, inside a longer cycle, and uses SameLists for each candidate
 * window. SameIndexes applies the cyclic comparison to SPoint GraphIndex values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.Others
{
    class MyList<T>
    {
        public static List<T> getListsTogether(List<T> l1, List<T> l2)
        {
            List<T> list3 = new List<T>(l1.Count() + l2.Count());
            // The preallocated list is replaced. The result holds all of l1, duplicates kept,
            // followed by the items of l2 not already present.
            list3 = l1.ToList();
            foreach (T i in l2)
            {
                if (!list3.Contains(i)) list3.Add(i);
            }
            return list3;
        }

        public static bool SameLists(List<T> l1, List<T> l2)
        {
            // Each occurrence of l1's first element in l2 is tried as an alignment. The forward
            // walk uses (i+poz), the backward walk uses (poz-i). Example: l1=[a,b,c] and
            // l2=[c,b,a] give poz=2, and the backward walk reads a,b,c, so they match.
            if (l1.Count != l2.Count) return false;
            T zaciatok = l1.First();
            int pocZac = l2.Count(i => i.Equals(zaciatok));
            int poz = -1;
            for (int k = 0; k <= pocZac; k++)
            {
                poz = l2.IndexOf(zaciatok, poz + 1);
                // Once IndexOf runs out of occurrences, alignment restarts at index 0, so the
                // extra k iteration retries position 0.
                if (poz == -1) poz = 0;
                bool ok = true;
                bool ok2 = true;
                for (int i = 0; i < l1.Count; i++)
                {
                    if (!l1[i].Equals(l2.ElementAt((i + poz) % l2.Count))) ok = false;
                    if (!l1.ElementAt(i).Equals(l2.ElementAt((-i+poz+l2.Count) % l2.Count)))
                        ok2 = false;
                }
                if (ok || ok2) return true;
            }
            return false;
        }

        internal static bool ProperSubSet(List<T> SubList, List<T> List)
        {
            // Calls here take List<T>, so they always bind to the generic SubSet, even when T is
            // SPoint.
            if (SubSet(SubList, List) && List.Count() > SubList.Count()) return true;
            return false;
        }

        internal static bool SubSet(List<T> SubList, List<T> List)
        {
            foreach (T i in SubList)
            {
                if (!List.Contains(i)) return false;
            }
            return true;
        }

        internal static bool SubSet(List<SPoint> SubList, List<SPoint> List)
        {
            foreach (SPoint i in SubList)
            {
                // SPoints flagged speacial are accepted even when they are absent from List.
                if (!List.Contains(i)&&!i.speacial) return false;
            }
            return true;
        }

        internal static bool SubCycle(List<T> SubList, List<T> List)
        {
            //kontroly
            if (SubList.Count >= List.Count) return false;
            T zaciatok = SubList.First();
            int pocZac = List.Count(i => i.Equals(zaciatok));
            List<T> temp,temp1,temp2;
            int poz = -1; 
            // rozsah is how far window starts may move on either side of each occurrence of
            // SubList's first element.
            int rozsah = Math.Max(SubList.Count() - 1, (List.Count() - SubList.Count()) / 2 + 1 );
            for (int j = 0; j <= pocZac; j++)
            {
                poz = List.IndexOf(zaciatok, poz + 1);
                if (poz == -1) poz = 0;
                for (int i = -rozsah; i <= rozsah; i++)
                {
                    int stenaZac = (poz + i + List.Count()) % List.Count();
                    int stenaKonec = stenaZac + SubList.Count;
                    // A window that fits before the end is taken directly. Otherwise it wraps:
                    // with Count 6, SubList.Count 3 and start 4, the window is items [4,5]
                    // followed by [0].
                    if (stenaKonec < List.Count)
                    {
                        if (SameLists(SubList, List.GetRange(stenaZac, SubList.Count)))
                            return true;
                    }
                    else
                    {
                        temp1 = List.GetRange(stenaZac, List.Count() - stenaZac);
                        temp2 = List.GetRange(0, stenaKonec % List.Count());
                        temp = getListsTogether(temp1, temp2);
                        if (SameLists(SubList, temp))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        internal static bool SameIndexes(List<SPoint> list1, List<SPoint> list2)
        {
            if (list1.Count() != list2.Count()) return false;
            List<int> l1 = new List<int>(list1.Count()), l2 = new List<int>(list2.Count());
            foreach (SPoint sp in list1)
            {
                // Points are compared by GraphIndex rather than by location, using the same cyclic
                // either-direction rule.
                l1.Add(sp.GraphIndex);
            }
            foreach (SPoint sp in list2)
            {
                l2.Add(sp.GraphIndex);
            }
            return (MyList<int>.SameLists(l1,l2));
        }
    }
}
