/*
 * Runs the whole computation on Program.cloud.sn. It finds events and builds configurations and
 * additional configurations from them. Then it computes equivalences, special graphs, special
 * areas and area relationships, keeps the lists in static fields and redraws at the end.
 */
using System.Collections.Generic;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;
using System.Diagnostics;


namespace WindowsFormsApplication1.Main
{
    /// <summary>
    /// Hlavna trieda s hlavnou metodou mainAlg, ktora spusti logiku programu v mojej aplikacii.
    /// </summary>
    class MainClass
    {
        /// <summary>
        /// Metoda robiaca logiku udelania vsetkych sietovych konfiguracii.
        /// </summary>
        public static void mainAlg()
        {
            // The stopwatch covers only the event search, and its elapsed time is logged right
            // after.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            //ZACIATOK-------hladanie vsetkych eventov a delenie mapy  
            Program.cloud.WriteToLog("Hľadám udalosti... som na úseku medzi uhlami:");
            AllEvents = EventSearch.getEvents(Program.cloud.sn, Parameters.angleOfPseudoStep, Parameters.iterations);
            stopWatch.Stop();
            Program.cloud.WriteToLog(stopWatch.Elapsed.ToString());
            Configurations = ConfigurationsCreate.configurationsCreate(AllEvents);
            Program.cloud.WriteToLog("Počítam konfigurácie a vzťahy oblastí");
            // Each later call takes lists filled by the earlier ones, so the calls depend on this
            // order.
            AdditionalConfigs = ConfigurationsCreate.additionalConfigsCreate(Configurations, AllEvents);

            EquivalenceSearch.computeSPEquivalences(Configurations, AdditionalConfigs, AllEvents);
            GraphCreate.makeSpecialGraphs(Configurations, AdditionalConfigs);
            AreasSearch.searchSpecialAreas(AdditionalConfigs);
            EqOfAreasSearch.searchSAreasRelationships(Configurations, AdditionalConfigs);







            Program.cloud.drawSN(0);

        }



        /// <summary>
        /// AllEvents and AdditionalConfigs stay null until mainAlg runs; Configurations starts
        /// empty and is replaced by mainAlg.
        /// </summary>
        public static List<Event> AllEvents = null;

        public static List<Configuration> Configurations = new List<Configuration>();

        public static List<Configuration> AdditionalConfigs = null;



    }
}
