/*
 * Builds configurations of the shared network Program.cloud.sn at the angles where events happen.
 * configurationsCreate collects the distinct event angles, sorts them, and repeats them for each
 * further turn up to Parameters.countOfRot. It then logs the angles and makes one configuration
 * per angle. additionalConfigsCreate walks consecutive configurations in a cycle and adds three
 * more between each pair: one just after the first, one at the midpoint and one just before the
 * second. All three are fed the events from EventSearch.getEventsToAdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    class ConfigurationsCreate
    {        
        public static List<Configuration> configurationsCreate(List<Event> allEvents)
        {
            SNetwork sn = Program.cloud.sn;
            List<Configuration> Configurations = new List<Configuration>(20);


            // Resets the shared AreasSearch counter before new configurations are made.
            AreasSearch.areaIndex = 0;
            List<double> anglesOfEvents = getAnglesOfEvents(allEvents);
            anglesOfEvents.Sort();

            // A copy of the sorted base angles, so the loop below can append to anglesOfEvents
            // while it iterates over cl.
            List<double> cl = anglesOfEvents.ToList();


            // Adds the shifted turns. With countOfRot 3 and base angles 10 and 200, the list
            // becomes 10, 200, 370, 560, 730, 920. With countOfRot 1 or less, nothing is added.
            for (int i = 1;  i < Parameters.countOfRot; i++ )
            {
                foreach (double angled in cl)
                {
                    anglesOfEvents.Add(angled + i * 360);
                }

                
            }
            

            Program.cloud.WriteToLog("NÁJDENÉ KROKY: ");

            foreach (double a in anglesOfEvents)
            {
                
                Program.cloud.WriteToLog(a.ToString());
            }

            foreach (double AngleToStep in anglesOfEvents)
            {

                Configurations.Add(Configuration.makeConfiguration(AngleToStep, sn, allEvents, null));
                            //teraz tu robim KONFIGURACIE
            }

            
          
            return Configurations;
          
        }

        

        /// <summary>
        /// Keeps the first angle of each group that Angles.sameAngles treats as the same, in the
        /// order of the event list.
        /// </summary>
        public static List<double> getAnglesOfEvents(List<Event> listEv)
        {
            List<double> result = new List<double>(20);                       

            foreach (Event t in listEv)
            {                              
                if (!existAngleInList(t.angle, result))
                    result.Add(t.angle);
            }
                        
            return result;
            
        }

        private static bool existAngleInList(double p, List<double> allAngles)
        {
            foreach (double other in allAngles)
            {
                

                if (WindowsFormsApplication1.MyMath.Angles.sameAngles(p, other))
                    return true;
            }

            return false;
        }

        internal static List<Configuration> additionalConfigsCreate(List<Configuration> Configurations, List<Event> AllEvents)
        {
            List<Event> EventsToAdd = new List<Event>();
            List<Configuration> additionConfigurations = new List<Configuration>(Configurations.Count * 3);
            double newAngle;
            SNetwork sn = Program.cloud.sn;            
            double angeps = Parameters.angleEpsilonInConf;

            // Fewer than two configurations give no pairs, so the list comes back empty.
            if (Configurations.Count < 2)
                return additionConfigurations;
              

            for (int i = 0; i < Configurations.Count; i++)
            {
                Configuration temp = Configurations.ElementAt(i);
                // The modulo pairs the last configuration with the first, which closes the cycle.
                Configuration secound = Configurations.ElementAt((i + 1) % Configurations.Count);
         
                EventsToAdd = EventSearch.getEventsToAdd(temp, secound, AllEvents); //teraz to zober k menu

                //pridanie uhla posunuteho                
                newAngle = temp.angle + angeps;
                newAngle %= (360 * Parameters.countOfRot);
                additionConfigurations.Add(Configuration.makeConfiguration(newAngle, sn, null, EventsToAdd));
                //teraz pridaj uhol v polovici od konf 1 k konf2
                
                if(temp.angle < secound.angle)
                    newAngle = temp.angle + (secound.angle - temp.angle)/2;
                else
                    newAngle = (temp.angle + ((360 * Parameters.countOfRot) - temp.angle + secound.angle)/2) % (360 * Parameters.countOfRot);
                // The midpoint wraps around the end. With countOfRot 1, first at 350 and second at
                // 10, it is 350 + (360 - 350 + 10)/2 = 360, and % 360 gives 0.
                additionConfigurations.Add(Configuration.makeConfiguration(newAngle, sn, null, EventsToAdd));
                //sposunuty uhol z konf secound
                newAngle = secound.angle - angeps;
                // A negative result wraps upward. With second at 0 and epsilon 0.5 the angle is
                // -0.5, which is stored as 360*countOfRot - 0.5.
                if (newAngle < 0)
                    newAngle = 360*Parameters.countOfRot + newAngle;
                additionConfigurations.Add(Configuration.makeConfiguration(newAngle, sn, null, EventsToAdd));

            }
            
           
            return additionConfigurations;
        }
    }
}
