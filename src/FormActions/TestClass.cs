/*
 * Manual checks for the geometry code: each routine builds sensors at fixed coordinates or takes
 * the shared network from Program.cloud, runs one calculation (event search, angle to reach a
 * point, ends meeting, overlap or step comparison), then rotates the sensors by the angle it got
 * and draws or logs the result. All output goes through Program.cloud's draw and log, so the
 * shared cloud must exist before any of these runs.
 */
using System.Collections.Generic;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.FormActions;

namespace WindowsFormsApplication1.FormActions
{
    class TestClass
    {
        public static void testEventsSearch()
        {
            // Searches the shared network with the global step angle and iteration count, logging
            // the event count first and then each event.
            List<Event> le = EventSearch.getEvents(Program.cloud.sn, Parameters.angleOfPseudoStep, Parameters.iterations);
            Program.cloud.WriteToLog(le.Count.ToString());
            foreach (Event e in le)
            {
                Program.cloud.WriteToLog(e.ToString());
            }
        }  
        
        public static void testAngleToReachPoint()
        {
            MyPoint b = new MyPoint(1, 1);
            MyPoint e = new MyPoint(4, 1);
            MyPoint p = new MyPoint(2, 2);

            RSensor r = new RSensor(b, e, false);
            
            double a = Angles.AngleToReachPoint(r, p);

            Program.cloud.draw.DrawSensor(r);
            Program.cloud.draw.DrawPoint(p);
            // Drawing before and after the rotation by a shows where the sensor ends up relative
            // to the drawn point p.
            r.RotateSensor(a);

            Program.cloud.draw.DrawSensor(r);  
        }


        public static void EndMeetTest()
        {
            MyPoint b = new MyPoint(0, 1);
            MyPoint e = new MyPoint(1, 2);

            MyPoint b2 = new MyPoint(4, 1);
            MyPoint e2 = new MyPoint(3, 2);

            RSensor r1 = new RSensor(b, e, false);
            RSensor r2 = new RSensor(b2, e2, true);
            EndsMeeting em=EndsMeetingMath.GetEndsMeeting(r1,r2);
            
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);

            // A null result means the two sensors never meet at their ends; otherwise both are
            // rotated by the same meeting angle and the meeting point is drawn.
            if (em != null)
            {
                r1.RotateSensor(em.angle);
                Program.cloud.draw.DrawSensor(r1);
                r2.RotateSensor(em.angle);
                Program.cloud.draw.DrawSensor(r2);
                Program.cloud.draw.DrawPoint(em.mp);
            }
        }

        public static void test()
        {
            MyPoint b = new MyPoint(1, 1);
            MyPoint e = new MyPoint(4, 1);

            MyPoint b2 = new MyPoint(2, 0);
            MyPoint e2 = new MyPoint(3, 2);

            MyPoint b3 = new MyPoint(2, 2);
            MyPoint e3 = new MyPoint(3, 2);

            MyPoint b4 = new MyPoint(2, 2);
            MyPoint e4 = new MyPoint(3, 3);

            RSensor r1 = new RSensor(b, b2,false);
            RSensor r2 = new RSensor(e, e2,false);
            RSensor r3 = new RSensor(b3, e3, true);
            BSensor ts = new BSensor(b4, e4);

            // For two rotating sensors getOverlap returns a one-element array whose slot is null
            // when they cannot overlap, which is why the element is checked before use.
            Overlap ov1 = OverlapMath.getOverlap(r1, r2)[0];
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);
            if (ov1 != null)
            {
                r1.RotateSensor(ov1.angle);
                r2.RotateSensor(ov1.angle);
                Program.cloud.draw.DrawMyLS(ov1.ls);
                r3.RotateSensor(ov1.angle);
            }
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);
        }

        public static void TestEvent()
        {
            SNetwork.SNetwork sn = Program.cloud.sn;
            // The order matters: intersections and overlaps are found before the first snapshot,
            // the network is turned 20 degrees and intersections are searched again, so comparing
            // the two steps lists the events between those angles.
            sn.findIntersections();
            sn.findOverlaps();
            Step s1 = Step.makeStep(sn.actualAngle);
            sn.rotateNetworkAndSearchInters(sn.actualAngle + 20);
            sn.findIntersections();
            Step s2 = Step.makeStep(sn.actualAngle);

            List<Event> le = s1.getEvents(s2);

            foreach (Event e in le)
            {
                Program.cloud.WriteToLog(e.ToString());
            }
        }

        internal static void OverTest()
        {
            //sucet rs musi by mensi
            MyPoint b = new MyPoint(1, 2);
            MyPoint e = new MyPoint(2, 3);

            MyPoint b4 = new MyPoint(4, 2);
            MyPoint e4 = new MyPoint(3, 3);

            RSensor r1 = new RSensor(b, e, false);
            RSensor r2 = new RSensor(b4, e4, true);
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);
            // Both sensors are about 1.414 long and their start points are 3 apart, which is not
            // below the summed length of about 2.83, so getOverlap yields a null slot and nothing
            // is rotated.
            Overlap ov1 = OverlapMath.getOverlap(r1, r2)[0];
            if (ov1 != null)
            {
                r1.RotateSensor(ov1.angle );
                r2.RotateSensor(ov1.angle );

                Program.cloud.draw.DrawMyLS(ov1.ls);
            }
        }

        internal static void OverTest3()
        {
            //sucet rs musi by mensi
            MyPoint b = new MyPoint(1, 2);
            MyPoint e = new MyPoint(2, 3);

            
            MyPoint b4 = new MyPoint(4, 2);
            MyPoint e4 = new MyPoint(3, 3);

            RSensor r1 = new RSensor(b, e, false);
            RSensor r2 = new RSensor(b4, e4, true);
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);
            Overlap ov1 = OverlapMath.getOverlap(r1, r2)[0];
            if (ov1 != null)
            {
                r1.RotateSensor(ov1.angle);
                r2.RotateSensor(ov1.angle);

                Program.cloud.draw.DrawMyLS(ov1.ls);
            }
        }

        internal static void OverTest2()
        {          
            MyPoint p0 = new MyPoint(1, 1);
            MyPoint p1 = new MyPoint(1, 2);
            MyPoint p2 = new MyPoint(1, 0);

            RSensor r1 = new RSensor(p0,p1,false);
            RSensor r2 = new RSensor(p0, p2, true);

            // Both sensors start at p0, so getOverlap takes its shared-start branch, which gives
            // two overlaps only when the rotation directions differ.
            Overlap ov1 = OverlapMath.getOverlap(r1, r2)[0];
            Program.cloud.draw.DrawSensor(r1);
            Program.cloud.draw.DrawSensor(r2);
            if (ov1 != null)
            {
                r1.RotateSensorFromInitial(ov1.angle);
                r2.RotateSensorFromInitial(ov1.angle);
                Program.cloud.draw.DrawMyLS(ov1.ls);
                
            }
            // getOverlap resets both sensors to their initial positions first, so the rotation
            // applied above does not affect this second result, taken at index 1.
            ov1 = OverlapMath.getOverlap(r1, r2)[1];
            if (ov1 != null)
            {
                r1.RotateSensorFromInitial(ov1.angle);
                r2.RotateSensorFromInitial(ov1.angle);
                Program.cloud.draw.DrawMyLS(ov1.ls);
            }
        }  
    }
    
}
