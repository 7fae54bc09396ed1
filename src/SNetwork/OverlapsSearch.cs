/*
 * Finds overlaps between pairs of sensors and records each one on both sensors and on the network.
 * searchOverlaps scans the shared grid SensorsInMash and tests each sensor in a cell against
 * getCloseSensors for that cell. When there is no grid, it falls back to searchOverlapsOld, which
 * tests all pairs. Both clear the network's overlaps first and keep a list of PairOfActers, so a
 * pair is recorded only the first time it is met. Only the first two slots of each getOverlap
 * result are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    class OverlapsSearch
    {


        public static void searchOverlapsOld(SNetwork sn)
        {            
            sn.OverlapsClear();
            Overlap[] res;
            // Capacity is n*n/2, so 10 sensors reserve 50 entries.
            List<PairOfActers> paList = new List<PairOfActers>(sn.Sensors.Count * sn.Sensors.Count/2);

            foreach (Sensor sFirst in sn.Sensors)
                foreach (Sensor sSecound in sn.Sensors)
                {
                    if (!sSecound.Equals(sFirst))
                    {

                        // The result is recorded only when paList does not yet contain this pair.
                        res = OverlapMath.getOverlap(sFirst, sSecound);

                        if(!paList.Contains(new PairOfActers(sFirst, sSecound)))
                        {
                            paList.Add(new PairOfActers(sFirst, sSecound));

                            if (res != null)
                            {
                                // Slot 0 is used only when it is not null. Slot 1 is used whenever
                                // the array has a second entry.
                                if (res.Count() > 0 && res[0] != null)
                                {
                                    sFirst.addOverlap(res[0]);
                                    sSecound.addOverlap(res[0]);
                                    sn.addOverlap(res[0]);

                                }

                                if (res.Count() > 1)
                                {
                                    sFirst.addOverlap(res[1]);
                                    sSecound.addOverlap(res[1]);
                                    sn.addOverlap(res[1]);
                                }
                            }

                        }
                        
                    }
                }
        
        }




        public static void searchOverlaps(SNetwork sn)
        {
            Overlap[] res;
            
            // The grid comes from Program.cloud.sn, not from the sn argument, while the results go
            // to sn.
            List<Sensor>[,] mash = Program.cloud.sn.SensorsInMash;

            // Without a grid, the all-pairs search does the work.
            if (mash == null)
            {
                searchOverlapsOld(sn);
                return;
            }

            sn.OverlapsClear();

            List<PairOfActers> paList = new List<PairOfActers>(sn.Sensors.Count * sn.Sensors.Count / 2);


            for (int i = 0; i < mash.GetLength(0); i++)
                for (int j = 0; j < mash.GetLength(1); j++)
                    foreach (Sensor sFirst in mash[i, j])
                    {
                        // Candidates come only from getCloseSensors for this cell, so sensors
                        // outside those cells are never tested against sFirst.
                        List<Sensor> CloseSensors = Program.cloud.sn.getCloseSensors(i, j);
                        foreach (Sensor sSecound in CloseSensors)
                        {
                            if (!sSecound.Equals(sFirst))
                            {

                                res = OverlapMath.getOverlap(sFirst, sSecound);

                                // One paList spans all cells, so a pair met from two cells is
                                // recorded once.
                                if (!paList.Contains(new PairOfActers(sFirst, sSecound)))
                                {
                                    paList.Add(new PairOfActers(sFirst, sSecound));

                                    if (res != null)
                                    {
                                        if (res.Count() > 0 && res[0] != null)
                                        {
                                            sFirst.addOverlap(res[0]);
                                            sSecound.addOverlap(res[0]);
                                            sn.addOverlap(res[0]);

                                        }

                                        if (res.Count() > 1)
                                        {
                                            sFirst.addOverlap(res[1]);
                                            sSecound.addOverlap(res[1]);
                                            sn.addOverlap(res[1]);
                                        }
                                    }

                                }

                            }
                        }
                    }
        
        }



    }
}
