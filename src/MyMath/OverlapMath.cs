/*
 * Works out where the reach of two sensors overlaps and at what rotation angle, returning the
 * answer as an array of Overlap records. The Sensor overload dispatches on runtime type and always
 * passes an RSensor first in mixed pairs; the RSensor overloads reset positions before measuring
 * and may rotate a sensor temporarily to read its end point, while two BSensors reduce to the
 * overlap of two line segments. No overlap is reported as a null array or a null slot, depending
 * on the overload, and point and angle tolerances come from Parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.MyMath
{
    class OverlapMath
    {
        public static Overlap[] getOverlap(SNetwork.Sensor s1, SNetwork.Sensor s2)
        {
            // Any other combination of types falls through to a null result.
            if (s1 is SNetwork.RSensor && s2 is SNetwork.RSensor)
            {
                return getOverlap((SNetwork.RSensor)s1, (SNetwork.RSensor)s2);
            }
            else
                if (s1 is SNetwork.BSensor && s2 is SNetwork.RSensor)
                {
                    return getOverlap((SNetwork.RSensor)s2, (SNetwork.BSensor)s1);
                }
                else
                    if (s1 is SNetwork.RSensor && s2 is SNetwork.BSensor)
                    {
                        return getOverlap((SNetwork.RSensor)s1, (SNetwork.BSensor)s2);
                    }
                    else
                        if (s1 is SNetwork.BSensor && s2 is SNetwork.BSensor)
                        {
                            return getOverlap((SNetwork.BSensor)s1, (SNetwork.BSensor)s2);
                        }
            return null;
        }

        public static Overlap[] getOverlap(SNetwork.RSensor rs1, SNetwork.RSensor rs2)
        {
            // Measurements start from the initial positions, so any rotation the caller applied to
            // either sensor is discarded.
            rs1.resetPosition();
            rs2.resetPosition();

            Overlap ov;

            double dev = Parameters.pointDeviation;
            double length1 =rs1.getLength();
            double length2 =rs2.getLength();

            // Overlap is possible only when the start points are closer than the two lengths
            // together minus the tolerance; for lengths 1 and 2 with starts 3 apart the test fails
            // and a one-slot null array comes back.
            if ((Distances.distance(rs1.b, rs2.b) < length2 + length1 - dev))
            {
                MyLineSegment ls = new MyLineSegment(rs1.b, rs2.b);
                // A zero length here means both sensors share their start point; this is an exact
                // comparison with no tolerance.
                if (ls.getLength() == 0)
                {
                    if (rs1.RotDirection != rs2.RotDirection)
                    {
                        if (rs1.b.Equals(rs2.e))
                        {
                            throw new Exception("body sa nemozeu rovnat");
                        }
                        // The shorter sensor (rs2 on a tie) is rotated to half of the angle rs1
                        // needs to reach rs2's end and then 180 degrees further, giving one
                        // overlap on each side of the shared start; for an angle of 90 the
                        // overlaps sit at 45 and 225.
                        double a = Angles.AngleToReachPoint(rs1, rs2.e);
                        double pom = a / 2;

                        SNetwork.RSensor pointProtagonistSensor;
                        if (length1 < length2)
                        {
                            pointProtagonistSensor = rs1;
                        }
                        else
                        {
                            pointProtagonistSensor = rs2;
                        }
                        
                        pointProtagonistSensor.RotateSensorFromInitial(pom);

                        MyPoint EndPoint = new MyPoint(pointProtagonistSensor.e); //musi byt nova hodnota

                        pointProtagonistSensor.RotateSensorFromInitial(pom + 180); //otocim sa o 180 treba oznacit priesecnik

                        Overlap ov1 = new Overlap(new MyPoint(pointProtagonistSensor.b), new MyPoint(pointProtagonistSensor.e), ((pom + 180) % 360));
                        ov1.addActers(rs1, rs2);
                        Overlap ov2 = new Overlap(new MyPoint(pointProtagonistSensor.b), EndPoint, ((pom) % 360));
                        ov2.addActers(rs1, rs2);
                        // Only the rotated sensor needs resetting; the other was not moved in this
                        // branch.
                        pointProtagonistSensor.resetPosition();

                        return new Overlap[] { ov1, ov2 };
                    }
                    else
                    {
                        // Sensors sharing a start point and turning the same way get a null array
                        // rather than a null slot.
                        return null;
                    }
                }
                if (rs1.b.Equals(rs2.b))
                {
                    throw new Exception("body sa nemozeu rovnat");
                }
                if (rs2.b.Equals(rs1.b))
                {
                    throw new Exception("body sa nemozeu rovnat");
                }
                MyPoint[] ints;
                // Each angle is what one sensor needs to point at the other's start; they must
                // agree within angleDeviation, counted across the 0/360 wrap, so 359.8 and 0.1 are
                // 0.3 apart.
                double a1 = Angles.AngleToReachPoint(rs1, rs2.b) % 360;
                double a2 = Angles.AngleToReachPoint(rs2, rs1.b) % 360;

                if (Math.Abs(a1-a2)<Parameters.angleDeviation || 360 - Math.Abs(a1-a2)<Parameters.angleDeviation)
                {
                    MyPoint p1;
                    // If the segment between the starts does not cross rs1, rs1 is taken to cover
                    // it up to rs2's start; the same rule gives p2 from rs2, and more than one
                    // crossing is an error.
                    ints = IntersectionMath.intersectionMyLSAndRotSensors(ls, rs1);
                    if (ints != null)
                    {
                        if (ints.Count() > 1)
                        {
                            throw new Exception("Nemoze byt viac ako jeden prienik!");
                        }
                        else
                        {
                            p1 = ints[0];
                        }    
                    }
                    else
                    {
                        p1 = rs2.b;
                    }
                 
                    MyPoint p2;
                    ints = IntersectionMath.intersectionMyLSAndRotSensors(ls, rs2);
                    if (ints != null)
                    {
                        if (ints.Count() > 1)
                        {
                            throw new Exception("Nemoze byt viac ako jeden prienik!");
                        }
                        else
                        {
                            p2 = ints[0];
                        }
                    }
                    else
                    {
                        p2 = rs1.b;
                    }
                   
                    ov = new Overlap(p1, p2, ((a2) % 360));
                    ov.addActers(rs1, rs2);

                    return new Overlap[] { ov };
                }
            }
            // Reached when the starts are too far apart or the two angles disagree.
            return new Overlap[1];
        }

        /// <summary>
        /// Returns at most one overlap: bs must lie on a line through rs's start within reach; if
        /// both ends are in reach the whole of bs overlaps, otherwise it runs from the chosen end
        /// of bs to the single crossing with rs, and a zero-length result becomes a null slot.
        /// </summary>
        public static Overlap[] getOverlapOld(SNetwork.RSensor rs, SNetwork.BSensor bs)
        {
            rs.resetPosition();
            Overlap ov = null;
            double rlength = Distances.distance(rs.b, rs.e);

            double deviation = Parameters.pointDeviation;

            double distance1 = Distances.distance(bs.e, rs.b);
            double distance2 = Distances.distance(bs.b, rs.b);
            if (Distances.distancePointLine(bs.b, bs.e, rs.b) < deviation && Distances.distancePointLineSegment(bs.b, bs.e, rs.b) < rlength + deviation)
            {
                //teraz by sa stat mohlo, ze prave jeden bod bude vec a druhy bude priesecnikom
                MyPoint intpoint = bs.b;
                if (distance1 == 0)
                {
                    intpoint = bs.b;
                }
                else if (distance2 == 0)
                {
                    intpoint = bs.e;
                }
                else
                {
                    intpoint = distance1 < distance2 ? bs.e : bs.b; //vyberie priesecnikom ten bod, ktory je blizsie
                }
                
                double angle = Angles.AngleToReachPoint(rs, intpoint);

                //co ak su oba body prienikova, to znamena, ze bs je ako dalsi lucek pokial tento prehlada jn svojim svetlom..

                if (distance2 < rlength + deviation && distance1 < rlength + deviation)
                {
                    ov = new Overlap(bs.b, bs.e, angle % 360);
                }
                else
                {

                    //poriesit priesecnik z BS ako BeamSensor
                    MyPoint[] intMPoint = IntersectionMath.intersectionBeamRotSensors(bs, rs); //mohol by byt aj iny, ale aby doslo k prekryvu, tak require je aby bol spolocny bod, a ten musi byt priesecnikom..
                    if (intMPoint == null || intMPoint.Count() == 2)
                        throw new Exception("something wrong: there have to be one intersection");
                    ov = new Overlap(intpoint, intMPoint[0], angle % 360);
                }
                ov.addActers(rs, bs);
            }
            if (ov != null && ov.ls.b.Equals(ov.ls.e)) { ov = null; }


            return new Overlap[] { ov };
        }

        public static Overlap[] getOverlap(SNetwork.RSensor rs, SNetwork.BSensor bs)
        {
            rs.resetPosition();

            List<Overlap> ov = new List<Overlap>();
            double rlength = Distances.distance(rs.b, rs.e);

            double deviation = Parameters.pointDeviation;

            double distance1 = Distances.distance(bs.e, rs.b);
            double distance2 = Distances.distance(bs.b, rs.b);
            MyPoint intpoint;
            MyPoint intpoint2;

            double angle;
            double angle2;

            // Only a BSensor lying on a line through rs's start, within rs's length of that start,
            // can be swept: the first test keeps rs.b on the line of bs, the second keeps bs
            // within reach.
            if (Distances.distancePointLine(bs.b, bs.e, rs.b) < deviation && Distances.distancePointLineSegment(bs.b, bs.e, rs.b) < rlength + deviation)
            {
                // intpoint is the end of bs nearer rs's start and intpoint2 the other end.
                intpoint = distance1 < distance2 ? bs.e : bs.b; //vyberie priesecnikom ten bod, ktory je blizsie
                intpoint2 = bs.e.Equals(intpoint) ? bs.b : bs.e;

                // When rs's start sits on an end of bs, the angle to that end would aim at rs's
                // own start, so both angles come from the far end.
                if (distance1 > deviation && distance2 > deviation)
                {
                    
                    angle = Angles.AngleToReachPoint(rs, intpoint);
                    angle2 = Angles.AngleToReachPoint(rs, intpoint2);
                }
                else
                {
                    angle2 = Angles.AngleToReachPoint(rs, intpoint2);
                    angle = angle2;
                }
                
               
                //teraz by sa stat mohlo, ze prave jeden bod bude vec a druhy bude priesecnikom
                
                // The difference is taken around the circle, so 359.9 and 0.1 are 0.2 apart.
                double diff = Math.Abs(angle % 360-angle2%360);
                // Ends seen less than 179 degrees apart lie on one side of rs's start and give a
                // single overlap; near 180 degrees rs's start lies between them and each side gets
                // its own overlap. For rs at (0,0) and bs from (-2,0) to (3,0) the angles differ
                // by 180, so the second branch runs.
                if(Math.Min(diff, 360 - diff)<179)
                {
                    // With both ends in reach the whole of bs overlaps; otherwise it overlaps from
                    // the nearer end to the one place where rs's reach crosses bs.
                    if (distance2 < rlength + deviation && distance1 < rlength + deviation)
                    {
                        ov.Add(new Overlap(bs.b, bs.e, angle % 360, rs, bs));
                    }
                    else
                    {
                        //poriesit priesecnik z BS ako BeamSensor
                        MyPoint[] intMPoints = IntersectionMath.intersectionBeamRotSensors(bs, rs); //mohol by byt aj iny, ale aby doslo k prekryvu, tak require je aby bol spolocny bod, a ten musi byt priesecnikom..
                        if (intMPoints == null || intMPoints.Count() != 1)
                            throw new Exception("musi byt prave jeden priesecnik");
                        ov.Add(new Overlap(intpoint, intMPoints[0], angle % 360, rs, bs));
                    }
                }
                else
                {
                    if (distance2 < rlength + deviation && distance1 < rlength + deviation)
                    {
                        if (bs.b.Equals(rs.b) || bs.e.Equals(rs.b))
                        {
                            //nulova velkost luca, to znamena na surade 0 stupnov su dva spolocne body a nic viac nie je
                            //nic nevytvorim 
                            new Overlap(bs.b, bs.e, angle % 360, rs, bs);

                        }else
                        {
                            // Rs's start splits bs, so each overlap runs from that start to one
                            // end, at that end's angle.
                            ov.Add(new Overlap(rs.b, intpoint, angle % 360, rs, bs));
                            ov.Add(new Overlap(rs.b, intpoint2, angle2 % 360, rs, bs));
                        }
                    }
                    else
                    {
                        //poriesit priesecnik z BS ako BeamSensor
                        MyPoint[] intMPoints = IntersectionMath.intersectionBeamRotSensors(bs, rs); //mohol by byt aj iny, ale aby doslo k prekryvu, tak require je aby bol spolocny bod, a ten musi byt priesecnikom..
                        if (intMPoints == null || intMPoints.Count() == 0)
                        {
                           throw new Exception("musi byt jeden alebo dva priesecniky");
                        } 

                        // Two crossings give one overlap per crossing; one crossing gives an
                        // overlap up to intpoint on the near side, skipped when it has zero
                        // length, and one up to the crossing.
                        if(intMPoints.Count()==2)
                        {
                            angle = Angles.AngleToReachPoint(rs, intMPoints[0]);
                            angle2 = Angles.AngleToReachPoint(rs, intMPoints[1]);
                            ov.Add(new Overlap(rs.b, intMPoints[0], angle % 360, rs, bs));
                            ov.Add(new Overlap(rs.b, intMPoints[1], angle2 % 360, rs, bs));
                        } 
                        if(intMPoints.Count()==1)
                        {
                           
                            angle2 = Angles.AngleToReachPoint(rs, intMPoints[0]);
                            if (!intpoint.Equals(rs.b)) //ak sa nerovna, co sa vie stat, ak nesedi stav tak, ze bod e je na tej priamke..
                            {
                                ov.Add(new Overlap(rs.b, intpoint, angle % 360, rs, bs));
                            }
                            ov.Add(new Overlap(rs.b, intMPoints[0], angle2 % 360, rs, bs));
                        }
                    }
                }
            }

            // A single zero-length overlap counts as none and becomes a one-slot null array; when
            // no branch added anything, an empty array is returned instead.
            if(ov.Count()==1 && ov.First().ls.b.Equals(ov.First().ls.e))
            {
                return new Overlap[1];
            }

            return ov.ToArray();
        }

        public static Overlap[] getOverlap(SNetwork.BSensor s1, SNetwork.BSensor s2)
        {
            MyLineSegment ls = getOverlap((MyLineSegment)s1, (MyLineSegment)s2);
            if (ls != null)
            {
                // The overlap is built with -1 as its angle; no shared segment gives a null array.
                Overlap ov = new Overlap(ls, -1);
                ov.addActers(s1, s2);
                return new Overlap[] { ov };
            }

            return null;
        }

        public static MyLineSegment getOverlap(MyLineSegment s1, MyLineSegment s2)
        {
            double deviation = Parameters.pointDeviation;

            // Each flag says whether an end of one segment lies on the other within tolerance;
            // these flags alone decide the result.
            bool b1ins2 = Distances.distancePointLineSegment(s2.b, s2.e, s1.b) < deviation;
            bool e1ins2 = Distances.distancePointLineSegment(s2.b, s2.e, s1.e) < deviation;

            bool b2ins1 = Distances.distancePointLineSegment(s1.b, s1.e, s2.b) < deviation;
            bool e2ins1 = Distances.distancePointLineSegment(s1.b, s1.e, s2.e) < deviation;
            // Full containment wins, checking s1 inside s2 first; otherwise the overlap runs
            // between the one end of each that lies inside the other, e.g. s1 (0,0)-(2,0) and s2
            // (1,0)-(3,0) give (2,0)-(1,0).
            if (b1ins2 && e1ins2)
            {
                return new MyLineSegment(s1.b, s1.e);
            }else
            {
                if (b2ins1 && e2ins1)
                {
                    return new MyLineSegment(s2.b, s2.e);
                }
            }
            if (e1ins2 && b2ins1)
            {
                MyLineSegment ls = new MyLineSegment(s1.e, s2.b);
                // Candidates no longer than the tolerance, such as segments touching at one point,
                // are rejected and the next pairing is tried.
                if (ls.getLength() > deviation) { return ls; }
            }
            if (e1ins2 && e2ins1)
            {
                MyLineSegment ls = new MyLineSegment(s1.e, s2.e);
                if (ls.getLength() > deviation) { return ls; }
            }
            if (b1ins2 && b2ins1)
            {
                MyLineSegment ls = new MyLineSegment(s1.b, s2.b);
                if (ls.getLength() > deviation) { return ls; }
            } 
            if (b1ins2 && e2ins1)
            {
                MyLineSegment ls = new MyLineSegment(s1.b, s2.e);
                if (ls.getLength() > deviation) { return ls; }
            }


            // Null means no overlap longer than the tolerance.
            return null;
        }
    }
}
