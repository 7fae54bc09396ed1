/*
 * Turns events into extra points on sensors of the network. For each event, the network is rotated
 * to the event's angle and the sensor that receives the point is chosen. The event location is
 * then expressed as a fraction of that sensor's length, measured from its begin point. The network
 * is rotated back to the original angle, and that fraction, applied to the sensor there, gives the
 * stored position. IntegrateEventsInSN gathers these sensor-point pairs, restores the rotation
 * with an intersection search, and adds each point to the matching sensors in sn.Sensors, sorting
 * their lists again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    class ModifySN
    {

        /// <summary>
        /// Pairs a point with its distance and the sensor it will be added to.
        /// </summary>
        public class MPWDWithSensor
        {
            public MyPointWithDist mpwd;
            public Sensor sensor;
            public MPWDWithSensor(MyPointWithDist mpwd, Sensor sensor)
            {
                this.mpwd = mpwd;
                this.sensor = sensor;
            }
        }

        public static void IntegrateEventsInSN(List<Event> evs, SNetwork sn)
        {
            List<MPWDWithSensor> mpwds = new List<MPWDWithSensor>();
            MPWDWithSensor temp = null; 
            // Saved so that each helper can rotate back to it after working at an event angle.
            double originalRotate = sn.actualAngle;
            foreach (Event ev in evs) {

                // An overlap can yield two points, one for each sensor, so it takes a separate
                // path.
                if (ev.type == Event.OVERLAP)
                {
                    List<MPWDWithSensor> overlapMpwds = IntegrateOverlapInSN(ev, sn, originalRotate);
                    if (overlapMpwds != null)
                        foreach (MPWDWithSensor mpsnew in overlapMpwds)
                            mpwds.Add(mpsnew);
                    continue;
                }
                
                
                temp =  IntegrateEventInSN(ev, sn, originalRotate);
                if (temp != null)
                    mpwds.Add(temp);
            
            }

            // Restores the angle through rotateNetworkAndSearchInters. The helpers rotate back
            // only with rotateNetwork, or not at all when they return early.
            sn.rotateNetworkAndSearchInters(originalRotate);

            foreach (MPWDWithSensor mpws in mpwds)
                foreach (Sensor snSensor in sn.Sensors)
                {
                    // Matches by Sensor.Equals, so every sensor in sn.Sensors that is equal to the
                    // recorded one receives the point.
                    if (snSensor.Equals(mpws.sensor))
                    {
                        snSensor.addMyPointWithDist(mpws.mpwd);
                        // Sorted again after each addition, so the list stays ordered.
                        snSensor.ActualSPsWithDist.Sort();
                    }
                }
            


        }

        /// <summary>
        /// Builds a point for each of the two sensors, unless that sensor's own endpoints supply
        /// both ends of the overlap segment.
        /// </summary>
        private static List<ModifySN.MPWDWithSensor> IntegrateOverlapInSN(Event ev, SNetwork sn, double originalRotate)
        {
            if (ev == null)
                return null;

            // The network is rotated before the checks, so a rejected event leaves it at ev.angle
            // until the caller restores the original angle.
            sn.rotateNetwork(ev.angle);

            if (ev.Acters.Count() != 2 || ev.type == Event.UNDEFINED)
                return null;
            
            Sensor Left = ev.Acters.ElementAt(0);
            Sensor Right = ev.Acters.ElementAt(1);

            // Takes the first current overlap that holds both acters. If there is none, no points
            // are made.
            List<Overlap> Overlaps = sn.getActualOverlaps();
            Overlap overlap = null;
            foreach (Overlap ovltemp in Overlaps)
            {
                if (ovltemp.Acters.Contains(Left) && ovltemp.Acters.Contains(Right))
                {
                    overlap = ovltemp;
                    break;
                }
            }
            
            if(overlap == null)
                return null;

            

            List<ModifySN.MPWDWithSensor> result = new List<ModifySN.MPWDWithSensor>(2);

            // Each flag says whether one end of the overlap segment ls is an endpoint of a sensor:
            // e is checked against Left or Right, and b likewise.
            bool leftInLeft = overlap.ls.e.Equals(Left.b) || overlap.ls.e.Equals(Left.e); //rovnako pre rlv
            bool rightInLeft = overlap.ls.e.Equals(Right.b) || overlap.ls.e.Equals(Right.e);
            bool leftInRight = overlap.ls.b.Equals(Left.b) || overlap.ls.b.Equals(Left.e);
            bool rightInRight = overlap.ls.b.Equals(Right.b) || overlap.ls.b.Equals(Right.e);


            MyPoint tpl;
            double dist;
            double lng;
            double normalize;
            MyPoint newLoc;
            MyPointWithDist mpwds;
             
            // Left gets a point unless its own endpoints supply both segment ends. The point is
            // the segment end that is not Left's, with ls.e checked first.
            if (Left != null && (!leftInLeft || !leftInRight))
            {
                tpl = (!leftInLeft ? overlap.ls.e : overlap.ls.b);
                dist = Distances.distance(Left.b, tpl);
                lng = Left.getLength();
                // Fraction of the sensor's length from b. With dist 3 and length 12 it is 0.25, so
                // after rotating back, the point lies a quarter of the way from b to e.
                normalize = dist/lng;

                // The network is rotated back before Left.b and Left.e are read, so newLoc uses
                // the sensor at the original angle, while dist and tpl stay at the event angle.
                sn.rotateNetwork(originalRotate);
                newLoc = new MyPoint(Left.b.x + normalize*(Left.e.x - Left.b.x),
                Left.b.y + normalize*(Left.e.y - Left.b.y));
                mpwds = new MyPointWithDist(newLoc, dist);

                mpwds.AddedAsEventLocation = true;
                // The event-angle point and the event angle are kept in an SPoint next to the
                // moved point.
                mpwds.ForAddeqSPs.Add(new SPoint(null,null,null,ev.angle,tpl));

                result.Add(new ModifySN.MPWDWithSensor(mpwds, Left));
            }

            // The same rule, applied to Right.
            if (Right != null && (!rightInLeft || !rightInRight))
            {
                tpl = (!rightInLeft ? overlap.ls.e : overlap.ls.b);
                dist = Distances.distance(Right.b, tpl);
                lng = Right.getLength();
                normalize = dist/lng;

                sn.rotateNetwork(originalRotate);
                newLoc = new MyPoint(Right.b.x + normalize*(Right.e.x - Right.b.x),
                Right.b.y + normalize*(Right.e.y - Right.b.y));
                mpwds = new MyPointWithDist(newLoc, dist);
                mpwds.AddedAsEventLocation = true;
                mpwds.ForAddeqSPs.Add(new SPoint(null, null, null, ev.angle, tpl));
                result.Add(new ModifySN.MPWDWithSensor(mpwds, Right));
            }


            return result;

        }


        /// <summary>
        /// Handles a two-actor event that is neither undefined nor an overlap. The point goes to
        /// the sensor that does not have the event location as an endpoint.
        /// </summary>
        public static MPWDWithSensor IntegrateEventInSN(Event ev, SNetwork sn, double originalRotate)
        {
            if (ev == null)
                return null;

            sn.rotateNetwork(ev.angle);

            if (ev.Acters.Count() != 2 || ev.type == Event.UNDEFINED || ev.type == Event.OVERLAP)
                return null;
            
            Sensor first = ev.Acters.ElementAt(0); //tieto si stret zistuju pri stretnuti
            Sensor secound = ev.Acters.ElementAt(1);
            //toto sa ale nedeje pri rozidenej
            bool inFirst = ev.location.Equals(first.b) || ev.location.Equals(first.e); //som v druhom senzre, teda v prvom je vrchol
            bool inSecound = ev.location.Equals(secound.b) || ev.location.Equals(secound.e); // v prvom je vrchol           
            Sensor addToSensor = null;

            // When the location is an endpoint of neither sensor, the point goes to the sensor
            // whose nearest endpoint is farther away. Nearest distances of 1 for first and 4 for
            // second pick second; a tie picks first.
            if (!inFirst && !inSecound)
            {
                Program.cloud.WriteToLog("NEBUDE VYHODNOTENE SPRAVNE");
                double firstEndtoPointDist = Distances.distance(first.e, ev.location);
                double firstBeginToPointDist = Distances.distance(first.b, ev.location);
                double secondEndToPointDist = Distances.distance(secound.e, ev.location);
                double secondBeginToPointDist = Distances.distance(secound.b, ev.location);

                double minFirst = Math.Min(firstBeginToPointDist, firstEndtoPointDist);
                double minSecond = Math.Min(secondBeginToPointDist, secondEndToPointDist);


                addToSensor = (minFirst < minSecond ? secound : first);

            }

            else
            {
               
                // If the location is an endpoint of exactly one sensor, the other sensor takes the
                // point. If it is an endpoint of both, no point is made.
                if (inFirst && !inSecound)
                {
                    addToSensor = secound;
                }
                if (inSecound && !inFirst)
                {
                    addToSensor = first;

                }
                if (inSecound && inFirst)
                    return null;
                

            }
        
                 
            if (addToSensor == null)
                return null;

            
            
            // Uses the same fraction method as for overlaps, applied to ev.location. distms is
            // measured at the event angle and stored as the point's distance.
            double distms = Distances.distance(addToSensor.b, ev.location);
            double lngs = addToSensor.getLength();
            double normalizes = distms / lngs;
            
            sn.rotateNetwork(originalRotate);

            MyPoint newLocs = new MyPoint(addToSensor.b.x + normalizes * (addToSensor.e.x - addToSensor.b.x),
            addToSensor.b.y + normalizes * (addToSensor.e.y - addToSensor.b.y));
            
            return new ModifySN.MPWDWithSensor(new MyPointWithDist(newLocs, distms) { AddedAsEventLocation = true, ForAddeqSPs = { new SPoint(null, null, null, ev.angle, ev.location) } }, addToSensor);

        }

    }
}
