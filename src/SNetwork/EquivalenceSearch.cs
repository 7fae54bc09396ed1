/*
 * Links configurations sampled around the rotation by marking which of their SPoints are
 * equivalent, meaning they stand for the same structure on both sides of an angular gap. For each
 * configuration, the pairing overload is called seven times: with its cyclic successor, and with
 * three extra configurations, each linked both to the configuration and to its successor. Each
 * call first narrows the events to separations between the two angles, then asks every point of
 * the first configuration for its matches via SPoint.ComputeEqSPointsNext. That test in turn uses
 * areTwoWithoutSepar, and the matches are stored on both points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    public class EquivalenceSearch
    {
        internal static void computeSPEquivalences(List<Configuration> Configurations,List<Configuration> AdditionalConfigs, List<WindowsFormsApplication1.Events.Event> AllEvents)
        {
            // With no configurations or only one there is nothing to pair; with exactly one, the
            // modulo below would pair the configuration with itself.
            if (Configurations.Count < 2)
            {
                return;
            }
            for (int i = 0; i < Configurations.Count; i++)
            {
                Configuration conf1 = Configurations.ElementAt(i);
                // AdditionalConfigs is read in consecutive triples, three per configuration in
                // this order, so it needs at least 3 × Configurations.Count entries or ElementAt
                // throws.
                Configuration ConfMin = AdditionalConfigs.ElementAt(i*3);
                Configuration Conf30 = AdditionalConfigs.ElementAt(i*3+1);
                Configuration ConfMax = AdditionalConfigs.ElementAt(i*3+2);
                // The modulo closes the cycle: with 4 configurations, i = 3 pairs with index 0.
                Configuration conf2 = Configurations.ElementAt((i + 1) % Configurations.Count);
                //ziskam separacne zoznamy, aby sme neprepajali zle equivalentne body
                List<Event> SepMinOne = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(conf1.angle,conf2.angle,AllEvents);
                // Only events between the two angles of this pair are passed on, so a separation
                // elsewhere in the rotation cannot block an equivalence here.
                computeSPEquivalences(conf1,conf2, SepMinOne);

                List<Event> SepMinTwo = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(conf1.angle, Conf30.angle, AllEvents);
                computeSPEquivalences(conf1, Conf30, SepMinTwo);


                List<Event> SepMinThree = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(Conf30.angle, conf2.angle, AllEvents);
                computeSPEquivalences(Conf30, conf2, SepMinThree);


                List<Event> SepMaxOne = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(conf1.angle, ConfMin.angle, AllEvents);
                computeSPEquivalences(conf1, ConfMin, SepMaxOne);

                List<Event> SepMaxTwo = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(ConfMin.angle, conf2.angle, AllEvents);
                computeSPEquivalences(ConfMin, conf2, SepMaxTwo);

                List<Event> SepMaxThree = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(conf1.angle, ConfMax.angle, AllEvents);
                computeSPEquivalences(conf1, ConfMax, SepMaxThree);

                List<Event> SepMaxFour = WindowsFormsApplication1.Events.Event.getSepartionsBetweenAngles(ConfMax.angle, conf2.angle, AllEvents);
                computeSPEquivalences(ConfMax, conf2, SepMaxFour);

            }
        }

        /// <summary>
        /// vypocita a prida ekvivalentne body dvoch konfiguracii
        /// </summary>
        internal static void computeSPEquivalences(Configuration conf1, Configuration conf2, List<Event> SeparEvents)
        {
            // Only conf1's points are iterated, but each match is stored on both points, so the
            // relation ends up symmetric. addEqSP skips points already present, so the seven
            // pairings per configuration do not add duplicates.
            foreach (SPoint sp in conf1.SPs)
            {
                List<SPoint> EqSPs = sp.ComputeEqSPointsNext(conf2.SPs,SeparEvents);
                sp.addEqSPs(EqSPs);
                foreach (SPoint sp2 in EqSPs)
                {
                    sp2.addEqSP(sp);
                }
            }
        }


        /// <summary>
        /// zisti ci existuju 2a vseti sa vyskytuju bez separacne udalosti v tom funkcia teda zisti ci su body bez separacneho bodu medzi nimi ekvivalentne
        /// </summary>
        internal static bool areTwoWithoutSepar(List<Sensor> list, List<Event> Separations)
        {
            // Checks ordered pairs of distinct sensors and returns true at the first pair for
            // which no separation event lists new PairOfActers(one, two). Contains relies on
            // PairOfActers equality, so the reverse order (two, one) matches only if that equality
            // ignores order.
            foreach (Sensor one in list)
            {
                foreach (Sensor two in list)
                {
                    var exists = false;
                    if (!one.Equals(two))
                    {
                        // A null separation list blocks nothing, so any two distinct sensors give
                        // true.
                        if (Separations != null)
                        {
                            foreach (Event ev in Separations)
                            {
                                if (ev.ActersPairs.Contains(new PairOfActers(one, two)))
                                {
                                    exists = true;
                                    break;
                                }
                            }
                        }
                        if (!exists)
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached for an empty or one-sensor list, or when every ordered pair of distinct
            // sensors is found among the separations.
            return false;
        }
    }
}
