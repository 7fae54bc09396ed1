using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    public class SNetwork
    {

        // zoznam senzorov v  sieti
        public List<Sensor> Sensors = new List<Sensor>(100);

        /// <summary>
        /// This flag marks that sensors were added or removed. While it is true, the next
        /// findIntersections recomputes the grid, the overlaps and the static intersections.
        /// </summary>
        public bool changed = true;

        // aktualny uhol aplikovany na siet(o kolko sa rotovala siet
        public double actualAngle = 0;

        // mriezka ktoru je mozne pouzit pre ulehcenie spracovania dat (rozdelenim mriezky do rozlicnych miest)
        public List<Sensor>[,] SensorsInMash;
        /// <summary>
        /// Period is the number of full turns in the last angle passed to rotateNetwork.
        /// </summary>
        public int Period;


        public void clearNetwork()
        {
            actualAngle = 0;
            Overlaps.Clear();
            IntersectionsStatic.Clear();
            IntersectionsDynamic.Clear();
            Sensors.Clear();
        }



        public List<Intersection> IntersectionsStatic = new List<Intersection>(400);
        public List<Intersection> IntersectionsDynamic = new List<Intersection>(400);
        private List<Overlap> Overlaps = new List<Overlap>(100);



        // vytvori kopiu senzornej siete
        public SNetwork CreateCopy()
        {
            SNetwork copy = new SNetwork();
            // The copy gets a new list holding the same sensor objects. Its rotation at the
            // current angle therefore also acts on the sensors of this network.
            copy.Sensors = Sensors.ToList();

            // privedie senzory do povodnej pozicie
            copy.rotateNetworkAndSearchInters(this.actualAngle);
            return copy;
        }

        // rozdeli senozory do casti - optimalizacia. Kazdy senzor ma prib¨®zakazaný čas na spracovanie ktorý sa okamžite mení s počtom senzorov.
        // Siet senzorov je rozdelena do menšej mriežky v ktorej narazme s interacie prudu chodu 
        public void SepareteSensorsIntoMash()
        {
            if (Sensors.Count == 0)
                return;
            // v prvom rade je potrebne najst vel kost najtlačsieho sensoru a potom rozdelit to mriezky na 9
            double maxDistance = 0;
            // The maxima start at 0, so the grid always covers the origin.
            double maxx = 0, maxy = 0;
            int m = 0, n = 0;

            // najde najvacsi senzor
            foreach (Sensor i in this.Sensors)
            {
                maxDistance = Math.Max(maxDistance, Distances.distance(i.b, i.e));
                maxx = Math.Max(maxx, i.b.x);
                maxy = Math.Max(maxy, i.b.y);

            }

            //najvec v porovnani s najmensim najmensi

            // priemer najvačsieho senzoru
            double mm = maxDistance * 2;
            // najnizsi prvok je -  = 0.5 vyššie = +0.5 "pozitivne nula" - toto by sme mali brat ako kvocient mriezky
            double maxdouble = maxy / mm + 0.5;
            double maxdoublex = maxx / mm + 0.5;

            // For example, with maxy = 10 and mm = 4, the count is floor(10/4 + 0.5 + 1) = 4 rows.
            // A sensor at y = 10 goes to row floor(2.5) = 2.
            n = (int)Math.Floor(maxdouble + 1);
            m = (int)Math.Floor(maxdoublex + 1);


            // inicializacia mrieza senzorov do polia

            SensorsInMash = new List<Sensor>[m, n];

            // naplati
            for (int i = 0; i < m; i++)
                for (int j = 0; j < n; j++)
                    SensorsInMash[i, j] = new List<Sensor>();

            int k = 0;
            int l = 0;
            foreach (Sensor i in this.Sensors)
            {
                // The cell is chosen from the begin point b only; a negative coordinate goes to
                // the first cell, since the grid starts at the origin.
                k = Math.Max(0, (int)Math.Floor(i.b.y / mm));
                l = Math.Max(0, (int)Math.Floor(i.b.x / mm));
                SensorsInMash[l, k].Add(i);
            }
        }

        public void addOverlap(Overlap ovl)
        {

            if (!this.Overlaps.Contains(ovl))
            {
                Overlaps.Add(ovl);
            }
            else
            {
                // An overlap equal to a stored one is not added again. Its acters are merged into
                // the stored entry instead.
                Overlaps.ElementAt(Overlaps.IndexOf(ovl)).addActers(ovl.Acters);
            }

        }//method
        public List<Overlap> getActualOverlaps()
        {
            List<Overlap> retlist = new List<Overlap>(5);
            foreach (Overlap ovl in Overlaps)
            {
                // pripocita uhly ods nuly
                double rotationangle = ovl.angle;
                // Only overlaps whose angle is within angleDeviation of the current rotation are
                // returned.
                if (Math.Abs(rotationangle - this.actualAngle) < Parameters.angleDeviation)
                    retlist.Add(ovl);
            }//foreach
            return retlist;
        }

        // prida prienik
        public void addIntersectionDynamic(Intersection inters)
        {
            // Equal intersections are merged: the acters and acter pairs of the new one are added
            // to the stored entry.
            if (!IntersectionsDynamic.Contains(inters))
            {
                IntersectionsDynamic.Add(inters);
            }
            else
            {

                IntersectionsDynamic.ElementAt(IntersectionsDynamic.IndexOf(inters)).addActers(inters.Acters);
                IntersectionsDynamic.ElementAt(IntersectionsDynamic.IndexOf(inters)).addActersPairs(inters.ActersPairs);
            }
        }

        // prida statický prienik
        public void addIntersectionStatic(Intersection inters)
        {
            if (!IntersectionsStatic.Contains(inters))
            {
                IntersectionsStatic.Add(inters);
            }
            else
            {
                IntersectionsStatic.ElementAt(IntersectionsStatic.IndexOf(inters)).addActers(inters.Acters);
                IntersectionsStatic.ElementAt(IntersectionsStatic.IndexOf(inters)).addActersPairs(inters.ActersPairs);
            }
        }

        // hlada vsetky prieniky(statiky aj dynamicky)
        public void findIntersections()
        {
            // Per-sensor distance lists are cleared on every call, because the dynamic search
            // below fills them again.
            foreach (Sensor i in this.Sensors)
                i.ActualSPsWithDist.Clear();

            if (changed)
            {
                changed = false;
                // The grid must be built before the overlap and static searches, since they are
                // run right after it.
                SepareteSensorsIntoMash();
                findOverlaps();
                IntesectionsSearch.searchStaticIntersections(this);
                Program.cloud.WriteToLog("Prepocital som staticke pries. a prekrytia");
            }
            IntesectionsSearch.searchDynamicIntersections(this);
            IntesectionsSearch.sortIntersections(Sensors);
        }


        // vymazava senzory s danou aktualnou polohou - ukazatel
        internal bool deleteSensorWithActualPosition(MyPoint p1, MyPoint p2)
        {
            bool suc = false;
            List<Sensor> list = new List<Sensor>();
            // The x coordinates of the given points are scaled by myconst in place, so the
            // caller's points are changed.
            p1.x = p1.x * Parameters.myconst;
            p2.x = p2.x * Parameters.myconst;
            // najde vhodne senzory - hlada senzory s danymi polohami
            foreach (Sensor s in this.Sensors)
            {
                // A sensor matches with its ends in either order.
                if ((s.b.Equals(p1) && s.e.Equals(p2)) || (s.b.Equals(p2) && s.e.Equals(p1)))
                {

                    list.Add(s);
                    changed = true;
                }
            }
            suc = list.Count() > 0;

            // odstránenie najdenych senzorov
            foreach (Sensor s in list)
            {
                this.Sensors.Remove(s);
            }
            list.Clear();
            return suc;
        }




        // prida senzor
        // KONTROLA DUPLIKÁTOV!!!!!
        public void AddSensor(Sensor s)
        {


            // Duplicates are decided by Sensor.Equals. A duplicate is only reported and leaves
            // changed untouched.
            if (!this.Sensors.Contains(s))
            {
                this.Sensors.Add(s);
                this.changed = true;
            }
            else
                Console.WriteLine("sensor uz existuje, nebude pridany!!");
        }

        //resetuje senzory
        public void resetActualNetwork()
        {

            actualAngle = 0;
            //reset network
            IntersectionsDynamic.Clear();
            foreach (Sensor i in this.Sensors)
            {


                i.resetPosition();
            }
        }

        // rotuje siet a znova hlada statické a dynamické prieniky
        public void rotateNetworkAndSearchInters(double angle)
        {
            rotateNetwork(angle);

            // prepocita interakcie

            findIntersections();

        }

        // rotuje siet
        public void rotateNetwork(double angle)
        {

            // Negative angles are ignored and leave the network as it is.
            if (angle < 0) return;


            // For example, an angle of 725 gives Period = 2 and actualAngle = 5.
            Period = (int)Math.Floor(angle / 360);

            // Positions are reset first, so the rotation is applied from the starting position
            // rather than added to the previous angle.
            resetActualNetwork();
            this.actualAngle = angle % 360;
            foreach (Sensor sens in this.Sensors)
            {

                if (sens is RSensor)
                    sens.RotateSensor(actualAngle);

                if (sens is BSensor)
                    sens.RotateSensor(actualAngle);
                if (sens is BSensor)
                {
                    sens.IntersectionsDynamic.Clear();
                    sens.ActualSPsWithDist.Clear();
                }

            }
        }



        internal void findOverlaps()
        {
            // The angle is saved and reapplied, so the network ends at the rotation it had before
            // the overlap search.
            double rotatesavedangle = actualAngle;
            OverlapsSearch.searchOverlaps(this);
            rotateNetwork(rotatesavedangle);
        }

        internal void OverlapsClear()
        {
            Overlaps.Clear();
        }


        public override string ToString()
        {
            string retstring = "_____________________________________ \r\n  Aktualna siet senzorov:";
            foreach (Sensor s in this.Sensors)
            {
                retstring += "\r\n  " + s.ToString();

            }
            retstring += "\r\n_____________________________________";
            retstring += "\r\n" + OverlapsToSTring();
            return retstring;
        }
        public string OverlapsToSTring()
        {
            string retstring = "_____________________________________ \r\n  Prekrytia siete senzorov:";
            foreach (Overlap s in this.Overlaps)
            {
                retstring += "\r\n  " + s.ToString();

            }
            retstring += "\r\n_____________________________________";
            return retstring;
        }

        // vráti zohľadňujúci všetky body ktoré sa nachádzajú v mriezke v i, j - ako najblistu mriezku
        internal List<Sensor> getCloseSensors(int i, int j)
        {
            // zobral som do uvahy ze priemerne od jedného senzoru sa najde 20 dalsich/-

            List<Sensor> retsensors = new List<Sensor>(20);

            // An index outside the grid gives an empty list.
            if (i < 0 || j < 0 || i >= SensorsInMash.GetLength(0) || j >= SensorsInMash.GetLength(1))
                return retsensors;

            // berie senzory v pripade ze i a j su v jednom z okrajov (na okrajovych pozici)
            retsensors = SensorsInMash[i, j].ToList();
            // to left point
            if (i > 0)
                foreach (Sensor s in SensorsInMash[i - 1, j])
                    retsensors.Add(s);
            // node - be aware for j-1 = -1 i j-1 = 0 & j-1/0 also is possible , also j = 0!
            if (j > 0)
                foreach (Sensor s in SensorsInMash[i, j - 1])
                    retsensors.Add(s);

            // to down point
            if (i + 1 < SensorsInMash.GetLength(0))
                foreach (Sensor s in SensorsInMash[i + 1, j])
                    retsensors.Add(s);


            if (j + 1 < SensorsInMash.GetLength(1))
                foreach (Sensor s in SensorsInMash[i, j + 1])
                    retsensors.Add(s);

            if (i + 1 < SensorsInMash.GetLength(0) && j + 1 < SensorsInMash.GetLength(1))
                foreach (Sensor s in SensorsInMash[i + 1, j + 1])
                    retsensors.Add(s);


            if (i + 1 < SensorsInMash.GetLength(0) && j > 0)
                foreach (Sensor s in SensorsInMash[i + 1, j - 1])
                    retsensors.Add(s);


            if (i > 0 && j + 1 < SensorsInMash.GetLength(1))
                foreach (Sensor s in SensorsInMash[i - 1, j + 1])
                    retsensors.Add(s);


            if (i > 0 && j > 0)
                foreach (Sensor s in SensorsInMash[i - 1, j - 1])
                    retsensors.Add(s);


            return retsensors;

        }

    }
}
