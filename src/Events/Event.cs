/*
 * Represents an event found while the network turns: an angle reduced modulo 360, a type code and
 * a location, plus the acters and actor pairs attached to it. Two events are equal when their
 * angles differ by less than Parameters.angleDeviation, their locations are equal and their types
 * match. That is why Contains and IndexOf treat near-duplicate events as one. The static helpers
 * select separation events inside an angular range and merge two event lists, folding the acters
 * of duplicates into the copy already kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.Events
{
    public class Event : WithActers
    {

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Type codes held in type. ToString gives a label to MEET, SEPARATION, UNDEFINED and
        /// OVERLAP, but not to ENDSMEETING.
        /// </summary>
        public static readonly int MEET = 1;
        public static readonly int SEPARATION = -1;
        public static readonly int UNDEFINED = 0;
        public static readonly int ENDSMEETING = 3;
        public static readonly int OVERLAP = 2;

        public double angle;
        public int type;

        public List<PairOfActers> ActersPairs = new List<PairOfActers>(10);
        public MyPoint location; //data treba dopocitat z nasledovnych stavov

        public Event(double angle, int type, MyPoint location)
        {

            // C# % keeps the sign, so the angle ends up in (-360, 360): 370 becomes 10, and -30
            // stays -30.
            this.angle = angle % 360;
            this.type = type;
            this.location = location;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Event))
                return false;

            Event otherEvent = (Event)obj;
            // Angles match within a tolerance, so with deviation d the angles 10 and 10 + d/2
            // compare equal. Location and type must match through their own Equals.
            if (Math.Abs(otherEvent.angle - this.angle) < Parameters.angleDeviation && otherEvent.location.Equals(this.location) && otherEvent.type == this.type)
                return true;
            return false;

        }

        public void addActersPair(PairOfActers s)
        {
            // Duplicates are skipped according to PairOfActers equality.
            if (!this.ActersPairs.Contains(s))
                this.ActersPairs.Add(s);
        }

        public override string ToString()
        {
            string type = "EVENT: ";

            if (this.type == Event.MEET)
                type += "stretnutie ;";
            if (this.type == Event.SEPARATION)
                type += "rozidenie ;";
            if (this.type == Event.UNDEFINED)
                type += "nedefinovane ;";
            if (this.type == Event.OVERLAP)
                type += "prekrytie ;";
            
            type += "uhol: " + this.angle.ToString();
            return type + " "+ base.ToString();
        }

        /// <summary>
        /// Keeps separation events whose angle lies in [angle1, angle2). When angle2 &lt; angle1
        /// the range wraps past 360, so angle1 300 and angle2 20 keep events at 310 or 5. Equal
        /// angles select nothing.
        /// </summary>
        public static List<Event> getSepartionsBetweenAngles(double angle1, double angle2, List<Event> Events)
        {

            List<Event> res = new List<Event>(10);

            if (Events == null)
                throw new Exception("Nemozno zistovat ekvivalecie SP, ak je zoznam udalosti NULL!");

            foreach (Event ev in Events)
            {
                if(angle1 < angle2)
                    if (angle1 <= ev.angle && angle2 > ev.angle && ev.type == Event.SEPARATION)
                        res.Add(ev);
                if (angle2 < angle1)
                {
                    if (angle1 <= ev.angle || angle2 > ev.angle)
                        if (ev.type == Event.SEPARATION)
                            res.Add(ev);
                }                    
                

            }

            return res;
        }

        /// <summary>
        /// Keeps the first occurrence of each event, judged by the tolerant Equals. Each later
        /// duplicate only adds its acters to that kept copy.
        /// </summary>
        public static List<Event> getListsTogether(List<Event> List1, List<Event> List2)
        {
            List<Event> resList = new List<Event>(List1.Count + List2.Count);

            foreach (Event event1 in List1)            
                if (!resList.Contains(event1))
                    resList.Add(event1);
                else
                    resList.ElementAt(resList.IndexOf(event1)).addActers(event1.Acters);
                
           
            foreach (Event event2 in List2)            
                if (!resList.Contains(event2))
                    resList.Add(event2);
                else
                    resList.ElementAt(resList.IndexOf(event2)).addActers(event2.Acters);
                
            
           

            return resList;
        }

    }
}
