/*
 * Links simple areas of consecutive configurations and carries their actualIndex and clear flags
 * forward. The main method walks the configurations as a cycle, pairing each one with the next and
 * with three helper configurations taken from AdditionalConfigs at positions i*3, i*3+1 and i*3+2.
 * Two areas count as equal when AreEquals finds each one's cleared points among the other's
 * points, directly or through equivalent points. Values are copied in one direction per step, so
 * the order of calls in the main loop decides which values win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Others;
using WindowsFormsApplication1.Graph;


namespace WindowsFormsApplication1.SNetwork
{
    class EqOfAreasSearch
    {
        /// <summary>
        /// Metoda v potrebnych configuraciach hlada identicke simple areas
        /// </summary>
        /// <param name="Configurations"></param>
        internal static void searchSAreasRelationships(List<Configuration> Configurations, List<Configuration> AdditionalConfigs)
        {
            // With fewer than two configurations there is no pair to compare; otherwise
            // AdditionalConfigs must hold at least three entries per configuration, or ElementAt
            // throws.
            if (Configurations.Count < 2)
                return;

            Configuration first, secound;
            Configuration specFirst, middle, specSecound;

            for (int i = 0; i < Configurations.Count; i++)
            {
                first = Configurations.ElementAt(i);
                middle = AdditionalConfigs.ElementAt(i * 3 + 1);
                // The modulo wraps the last configuration back to the first; with two
                // configurations, i = 1 pairs configuration 1 with configuration 0.
                secound = Configurations.ElementAt((i + 1) % Configurations.Count);

                searchClearAreas(first, secound, middle);

                searchEqAreas(first, secound, middle);

                specFirst = AdditionalConfigs.ElementAt(i * 3);
                specSecound = AdditionalConfigs.ElementAt(i * 3 + 2);

                // Special areas of the helper at i*3 inherit index and clear from matching areas
                // of first, then each original area of that helper gathers its special sub-areas.
                searchSpecialEqAreas(first, specFirst);
                connectSpecialAreasWithOriginalArea(specFirst);

                // Values then flow from helper i*3 to middle to helper i*3+2, after which that
                // helper's special areas receive them from their enclosing original areas.
                searchEqInsideStep(specFirst, middle);
                searchEqInsideStep(middle, specSecound);
                connectSpecialAreasWithOriginalAreaReverse(specSecound);

                searchEqAreas(middle, secound, middle);

                searchSpecialEqAreasReverse(specSecound, secound);

                // Runs last so the clear flags gathered on the next configuration are pushed back
                // to its earlier helpers.
                backClear(secound, specSecound, middle, specFirst);
            }
        }

        /// <summary>
        /// Pushes clear back from each cleared area of Secound to its equivalents in BeforSecound's
        /// special areas or in Middle, and from those to any special area of AfterFirst with the
        /// same point indexes. Flags are only ever set to true here.
        /// </summary>
        private static void backClear(Configuration Secound, Configuration BeforSecound, Configuration Middle, Configuration AfterFirst)
        {
            foreach (SimpleArea simplearea in Secound.SAreas)
            {
                if (simplearea.clear)
                {
                    foreach (SimpleArea simplearea2 in simplearea.EquivalentSAreas)
                    {
                        if (BeforSecound.SpecialSAreas.Contains(simplearea2) || Middle.SAreas.Contains(simplearea2))
                        {
                            simplearea2.clear = true;

                            foreach (SimpleArea simpleareaspec in AfterFirst.SpecialSAreas)
                            {
                                if (MyList<SPoint>.SameIndexes(simplearea2.V, simpleareaspec.V))
                                {
                                    simpleareaspec.clear = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects, for each inner area, the inner special areas that are subsets of it and share
        /// an original half-edge. SpecSubSA is rebuilt on every call, so earlier contents are lost.
        /// </summary>
        private static void connectSpecialAreasWithOriginalArea(Configuration AfterConf)
        {
            foreach (SimpleArea simplearea in AfterConf.SAreas)
            {
                simplearea.SpecSubSA = new List<SimpleArea>();
                if (simplearea.inner)
                {
                    foreach (SimpleArea specSimplearea in AfterConf.SpecialSAreas)
                    {
                        if (specSimplearea.inner)
                        {
                            if (MyList<SPoint>.SubSet(specSimplearea.V, simplearea.V)
                                && Graph.GraphOthers.hasCommonOriginalHalfEdge(specSimplearea.V, simplearea.V))
                            {
                                simplearea.SpecSubSA.Add(specSimplearea);
                            }
                        }
                    }
                }

                // clear becomes the AND of the sub-areas' flags: one clear and one not clear gives
                // false. The count check keeps an area with no sub-areas from being set true by
                // the initial value, and with two or more sub-areas actualIndex is left unchanged.
                bool contin = true;
                foreach (SimpleArea sarea in simplearea.SpecSubSA)
                {
                    contin &= sarea.clear;
                }

                if (simplearea.SpecSubSA.Count() != 0)
                {
                    simplearea.clear = contin;
                }
                if (simplearea.SpecSubSA.Count() == 1)
                {
                    simplearea.actualIndex = simplearea.SpecSubSA.FirstOrDefault().actualIndex;
                }
            }
        }

        /// <summary>
        /// Same collection as connectSpecialAreasWithOriginalArea, but values flow the other way:
        /// each sub-area takes clear and actualIndex from its enclosing area, so clear can also be
        /// reset to false.
        /// </summary>
        private static void connectSpecialAreasWithOriginalAreaReverse(Configuration BeforeConf)
        {
            foreach (SimpleArea simplearea in BeforeConf.SAreas)
            {
                simplearea.SpecSubSA = new List<SimpleArea>();
                if (simplearea.inner)
                {
                    foreach (SimpleArea specSimplearea in BeforeConf.SpecialSAreas)
                    {
                        if (specSimplearea.inner)
                        {
                            if (MyList<SPoint>.SubSet(specSimplearea.V, simplearea.V)
                                && Graph.GraphOthers.hasCommonOriginalHalfEdge(specSimplearea.V, simplearea.V))
                            {
                                simplearea.SpecSubSA.Add(specSimplearea);
                            }
                        }
                    }
                }

                foreach (SimpleArea sarea in simplearea.SpecSubSA)
                {
                    sarea.clear = simplearea.clear;
                    sarea.actualIndex = simplearea.actualIndex;
                }
            }
        }

        /// <summary>
        /// Copies actualIndex and clear from each inner area of First to every inner area of
        /// Secound with the same point indexes; when several match, the last one in First wins.
        /// </summary>
        private static void searchEqInsideStep(Configuration First, Configuration Secound)
        {
            foreach (SimpleArea simpleareaFirst in First.SAreas)
            {
                if (simpleareaFirst.inner)
                {
                    foreach (SimpleArea simpleareaSecound in Secound.SAreas)
                    {
                        if (simpleareaSecound.inner)
                        {
                            if (MyList<SPoint>.SameIndexes(simpleareaSecound.V, simpleareaFirst.V))
                            {
                                simpleareaSecound.actualIndex = simpleareaFirst.actualIndex;
                                simpleareaSecound.clear = simpleareaFirst.clear;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of searchEqInsideStep: Middle's inner areas take their values from matching inner
        /// areas of AfterFirst.
        /// </summary>
        private static void clearMiddleAreas(Configuration Middle, Configuration AfterFirst)
        {
            foreach (SimpleArea simpleareaFirst in Middle.SAreas)
            {
                if (simpleareaFirst.inner)
                {
                    foreach (SimpleArea simpleareaSecound in AfterFirst.SAreas)
                    {
                        if (simpleareaSecound.inner)
                        {
                            if (MyList<SPoint>.SameIndexes(simpleareaSecound.V, simpleareaFirst.V))
                            {
                                simpleareaFirst.actualIndex = simpleareaSecound.actualIndex;
                                simpleareaFirst.clear = simpleareaSecound.clear;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers special areas of addconf and areas of conf as mutual equivalents; when the
        /// special area's Angle is smaller, the other area takes its index and, if it is clear, its
        /// clear flag.
        /// </summary>
        private static void searchSpecialEqAreasReverse(Configuration addconf, Configuration conf)
        {
            if (addconf.SpecialGraph == null || addconf.SpecialSAreas == null)
                return;

            foreach (SimpleArea simpleareaf in addconf.SpecialSAreas)
            {
                foreach (SimpleArea simpleareas in conf.SAreas)
                {
                    if (AreEquals(simpleareaf, simpleareas))
                    {
                        simpleareaf.addEqSArea(simpleareas);
                        simpleareas.addEqSArea(simpleareaf);

                        if (simpleareaf.Angle < simpleareas.Angle)
                        {
                            simpleareas.actualIndex = simpleareaf.actualIndex;
                            if (simpleareaf.clear == true)
                                simpleareas.clear = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the reverse form with roles swapped: areas of conf are the sources and special
        /// areas of addconf receive index and clear.
        /// </summary>
        private static void searchSpecialEqAreas(Configuration conf, Configuration addconf)
        {
            if (addconf.SpecialGraph == null || addconf.SpecialSAreas == null)
                return;

            foreach (SimpleArea simpleareaf in conf.SAreas)
            {
                foreach (SimpleArea simpleareas in addconf.SpecialSAreas)
                {
                    if (AreEquals(simpleareaf, simpleareas))
                    {
                        simpleareaf.addEqSArea(simpleareas);
                        simpleareas.addEqSArea(simpleareaf);

                        if (simpleareaf.Angle < simpleareas.Angle)
                        {
                            simpleareas.actualIndex = simpleareaf.actualIndex;
                            if (simpleareaf.clear == true)
                                simpleareas.clear = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An area of conf2 becomes clear when it equals an empty area of conf1 and some area of
        /// middle equals both; nothing is done if conf1 has no empty areas.
        /// </summary>
        private static void searchClearAreas(Configuration conf1, Configuration conf2, Configuration middle)
        {
            if (conf1.EmptySAreas != null && conf1.EmptySAreas.Count > 0)
            {
                foreach (SimpleArea simpleareaSecound in conf2.SAreas)
                {
                    foreach (SimpleArea emptySimplearea in conf1.EmptySAreas)
                    {
                        if (AreEquals(emptySimplearea, simpleareaSecound))
                        {
                            if (ExistMiddleEqArea(emptySimplearea, simpleareaSecound, middle))
                            {
                                simpleareaSecound.clear = true;
                            }
                        }
                        // Once the area is clear no further empty areas need checking; an area
                        // already clear stops after the first comparison.
                        if (simpleareaSecound.clear)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only areas with the same inner flag are compared, and each pair needs a middle area
        /// equal to both before it is linked both ways. The area with the smaller Angle hands its
        /// index, and a true clear, to the other; with equal Angles nothing is copied.
        /// </summary>
        public static void searchEqAreas(Configuration conf1, Configuration conf2, Configuration middle)
        {
            foreach (SimpleArea simpleareaFirst in conf1.SAreas)
            {
                foreach (SimpleArea simpleareaSecound in conf2.SAreas)
                {
                    if (simpleareaFirst.inner == simpleareaSecound.inner)
                    {
                        if (AreEquals(simpleareaFirst, simpleareaSecound))
                        {
                            if (ExistMiddleEqArea(simpleareaFirst, simpleareaSecound, middle))
                            {
                                simpleareaFirst.addEqSArea(simpleareaSecound);
                                simpleareaSecound.addEqSArea(simpleareaFirst);

                                if (simpleareaFirst.Angle < simpleareaSecound.Angle)
                                {
                                    simpleareaSecound.actualIndex = simpleareaFirst.actualIndex;
                                    if (simpleareaFirst.clear == true)
                                        simpleareaSecound.clear = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true on the first area of middle that equals both sa1 and sa2; the second test
        /// runs only after the first passes.
        /// </summary>
        private static bool ExistMiddleEqArea(SimpleArea sa1, SimpleArea sa2, Configuration middle)
        {
            bool one = false;
            bool secound = false;

            foreach (SimpleArea inarea in middle.SAreas)
            {
                one = AreEquals(sa1, inarea);
                if (one)
                    secound = AreEquals(sa2, inarea);
                if (one && secound)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Equality is checked both ways, each side's cleared points against the other side's full
        /// point list, so points dropped by clearing on one side need not appear on the other.
        /// </summary>
        public static bool AreEquals(SimpleArea sa1, SimpleArea sa2)
        {
            bool aboveEquals = SubSetInEq(sa1.VCleared, sa2.V);
            bool belowEquals = SubSetInEq(sa2.VCleared, sa1.V);

            if (aboveEquals && belowEquals)
                return true;

            return false;
        }

        /// <summary>
        /// Every point of list1 must be found in list2, itself or through one of its equivalent
        /// points; a point marked AddedAsEventLocation may be missing. An empty list1 gives true.
        /// </summary>
        public static bool SubSetInEq(List<SPoint> list1, List<SPoint> list2)
        {
            bool present = false;

            foreach (SPoint sp1 in list1)
            {
                present = false;
                foreach (SPoint connetSP in sp1.getAllEqSPs())
                {
                    if (list2.Contains(connetSP))
                    {
                        present = true;
                        break;
                    }
                }

                if (!present && list2.Contains(sp1))
                    present = true;


                if (!present)
                {
                    if (!sp1.AddedAsEventLocation)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

    }
}
