/*
 * Finds events by comparing snapshots of the network at two angles. The angle-step overload
 * rotates the shared network to each step boundary from 0 to past 360. At each pair of boundaries
 * it builds a Step for each end, passes the pair to the recursive overload, and collects the
 * distinct events. The recursive overload asks step1 for its events against step2. While jumps
 * remain, it splits the interval at the midpoint, rotates the network there, searches both halves,
 * and merges the results with Event.getListsTogether. getEventsToAdd and getEventsOfAngle pick
 * stored events at the angle of a configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    class EventSearch
    {

        private static double anglest;

        public static List<Event> getEvents(Step step1, Step step2, int jumpsRemains)
        {
            List<Event> evs1 = new List<Event>(20); 
            List<Event> evs2 = new List<Event>(20);

            List<Event> list = step1.getEvents(step2);

            
            
            // A null or empty list ends the search for this interval, with no further splitting.
            if (list == null)
                return null;
            
            else if (list.Count <= 0)
                return null;
            
            if (jumpsRemains > 0)
            {

                // The split point is the plain average, so steps at 30 and 40 split at 35, and
                // each half gets one jump fewer.
                double MiddleAngle = (step1.angle + step2.angle) / 2;
               

                // The network is rotated before Step.makeStep is called, the same order the caller
                // uses for every step.
                Program.cloud.sn.rotateNetworkAndSearchInters(MiddleAngle); //POSUN NA Pol UHLA
                
                Step MiddleStep = Step.makeStep(MiddleAngle);

                evs1 = getEvents(step1, MiddleStep, jumpsRemains - 1); //TERAZ NA TEJTO SIETI SPRAV TO ISTE

                evs2 = getEvents(MiddleStep, step2, jumpsRemains - 1);

                // Null halves are dropped. If both halves are null, the result is null and the
                // coarse list is not returned.
                if (evs1 != null && evs2 != null)
                {
                    return (Event.getListsTogether(evs1, evs2));
                }
                else
                {

                    if (evs1 != null)
                        return evs1;
                    if (evs2 != null)
                        return evs2;

                    return null;
                }
                
                
            }
            else
            {
                return list;              
            }
  
        }

        public static List<Event> getEvents(SNetwork sn1, int AngleStep, int jumps)
        {
            anglest = AngleStep;
            List<Event> result = new List<Event>();
            List<Event> returned;

            SNetwork sn = Program.cloud.sn; //aha nemusi byt rotovana
            sn.findOverlaps();
            
            // AngleStep must be positive, or the condition never fails. With AngleStep 90 the
            // pairs are 0-90, 90-180, 180-270, 270-360 and 360-450.
            for (int angle1 = 0; angle1*AngleStep < 360+AngleStep ; angle1++)
            {
                
                int first = angle1*AngleStep;
                int second = (angle1+1) * AngleStep;
                Program.cloud.WriteToLog("kontrola krokov: " + first + "; " + second);
                sn.rotateNetworkAndSearchInters(first);
                
                Step angle1Step = Step.makeStep(first);
                sn.rotateNetworkAndSearchInters(second);
                
                Step angle2Step = Step.makeStep(second);                

                returned = getEvents(angle1Step, angle2Step, jumps);


                // Contains uses the tolerant Equals of Event, so an event seen again in a
                // neighbouring interval is added only once.
                if (returned != null)
                    foreach (Event ev in returned)
                        if(!result.Contains(ev))
                            result.Add(ev);

                Program.cloud.removeLastRow();               
                
            }
                    
            return result;
        }



        internal static List<Event> getEventsToAdd(Configuration First, Configuration Secound, List<Event> AllEvents)
        {
            List<Event> result = new List<Event>(10);

            // Configuration angles can run past 360 on later turns, so they are reduced modulo 360
            // before the exact angle match.
            List<Event> FirstStepEvents = EventSearch.getEventsOfAngle((First.angle % 360), AllEvents);
                
            List<Event> SecoundStepEvents = EventSearch.getEventsOfAngle((Secound.angle % 360), AllEvents);

            // Keeps two-actor separations and overlaps from the first configuration's angle, and
            // two-actor meetings and overlaps from the second's.
            foreach(Event e in FirstStepEvents)
                if( (e.type == Event.SEPARATION && e.Acters.Count()==2) || e.type == Event.OVERLAP)
                    result.Add(e);
            
            foreach(Event e in SecoundStepEvents)
                if((e.type == Event.MEET && e.Acters.Count()==2) || e.type == Event.OVERLAP)
                    result.Add(e);

            return result;
        }

        public static List<Event> getEventsOfAngle(double e, List<Event> allEvents)
        {
            List<Event> Selected = new List<Event>(10);            

            if (allEvents != null)
            {
                foreach (Event ev in allEvents)
                {
                    // Exact double comparison, unlike the tolerance used in Event.Equals.
                    if (ev.angle == e)
                    {
                        Selected.Add(ev);              
                    }
                }
            }

            return Selected;
        }
    }
}
