using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.Events
{
    /// <summary>
    /// Tridu sem som dal prednastaveniu slotu aby som mohol vkladat priesecniky do setu
    /// </summary>
    public class Intersection:WithActers
    {

        #region attributes

        /// <summary>
        /// bod v ktorom sa nachadza priesecnik
        /// </summary>
        public MyPoint mp;
        /// <summary>
        /// selky na ktorych lezia priesecniky 
        /// </summary>
        public List<PairOfActers> ActersPairs = new List<PairOfActers>(10);
        #endregion

        #region constructors

        /// <summary>
        /// Intersections of sensor segments, kept unique by their point.
        /// </summary>
        public Intersection(double x, double y)
        {
            this.mp = new MyMath.MyPoint(x, y);
        }
        public Intersection(MyPoint mp)
        {
            this.mp = mp;
        }
        public Intersection(MyPoint mp, List<Sensor> acters)
        {
            this.mp = mp;
            this.Acters = acters;
        }
        #endregion

        #region methods

        public static Intersection GetIntersection(Intersection inters)
        {
            return new Intersection(inters.mp, inters.Acters.ToList());
        }
        /// <summary>
        /// Pokusam sa porovnat dva priesečníky podla ich súradníc.
        /// Toto pojde len ak su tieto udaje doplnene.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two intersections are equal only when both points are set and match; sensors are
            // ignored.
            if (!(obj is Intersection)) return false;

            Intersection inters = (Intersection)obj;
            if (this.mp == null || inters.mp == null)
            {                                           //ak je jeden z nich null 
                return false;
            }
            else
            {                                           //porovnanie
                return this.mp.Equals(inters.mp);
            }
        }

        /// <summary>
        /// Keeps the base hash, so hash-based sets do not merge intersections that are equal by
        /// point; only list lookups like Contains use Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Slucuje dva zoznamy do jedneho. Overuje pritom Equals u kazdeho prvku.
        /// </summary>
        /// <param name="ls1">zoznam 1</param>
        /// <param name="ls2">zoznam 2</param>
        /// <returns>Vracia zoznam v ktorom nebudu dva rovnake prvky.</returns>
        public static List<Intersection> GetListsTogether(List<Intersection> ls1, List<Intersection> ls2)
        {
            // Elements are copied first, so adding sensors does not change the input lists.
            List<Intersection> retList = new List<Intersection>(ls1.Count + ls2.Count);
            foreach (Intersection i in ls1)
            {
                Intersection.processInters(GetIntersection(i), retList);
            }
            foreach (Intersection i in ls2)
            {
                Intersection.processInters(GetIntersection(i), retList);
            }
            return retList;
        }

        /// <summary>
        /// Prida dany priesecnik do zoznamu - ak uz v nom nie je prvok s rovnakym bodom.
        /// Ak je - tak prida senzor, ktory sa na nom podiela do zoznamu ostatnych (prislusnych) senzorov v tomto bode.
        /// </summary>
        /// <param name="inters">Pridavany priesecnik</param>
        /// <param name="list">zoznam do ktoreho sa ma pridat priesecnik</param>
        private static void processInters(Intersection inters, List<Intersection> list)
        {
            // For a point already present, its sensors go onto the stored item instead of adding a
            // duplicate.
            if (list.Contains(inters))
            {
                foreach (Sensor s in inters.Acters)
                {
                    list.ElementAt(list.IndexOf(inters)).addActer(s);
                }
            }
            else
            {
                list.Add(inters);
            }
        }

        /// <summary>
        ///  prida dvojicu senzorov do zoz. dvojic
        /// </summary>
        /// <param name="s">senzor</param>
        public void addActersPair(PairOfActers s)
        {
            if (!this.ActersPairs.Contains(s))
            {
                this.ActersPairs.Add(s);
            }
        }


        /// <summary>
        /// hromadne prida dvojice senzorov 
        /// </summary>
        /// <param name="list"></param>
        internal void addActersPairs(List<PairOfActers> list)
        {
            foreach (PairOfActers pair in list)
            {
                addActersPair(pair);
            }
        }
        #endregion
    }
}
