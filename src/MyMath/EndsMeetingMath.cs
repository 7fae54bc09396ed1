using System;
using System.Linq;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.MyMath
{
    /// <summary>
    /// Finds the angle at which a rotating sensor's end reaches a fixed or another rotating sensor.
    /// </summary>
    class EndsMeetingMath
    {
        public static EndsMeeting GetEndsMeeting(RSensor rs, BSensor bs)
        {
            double dist = Distances.distance(rs.b, rs.e);
            //overenie ci je dlzka lena spravna a nedotyka sa terajsi b stacilo by len over b  = range ale mozno toto je este rychlejsie 
            if (Math.Abs(Distances.distance(rs.b, bs.b) - dist) < Parameters.pointDeviation
                && Distances.distance(rs.b, bs.e) - dist > Parameters.pointDeviation)
            {
                double AngleToBeginPoint = Angles.AngleToReachPoint(rs, bs.b);
                return new EndsMeeting(bs.b, AngleToBeginPoint);
            }
            else if (Math.Abs(Distances.distance(rs.b, bs.e) - dist) < Parameters.pointDeviation
                && Distances.distance(rs.b, bs.b) - dist > Parameters.pointDeviation)
            {
                double AngleToEndPoint = Angles.AngleToReachPoint(rs, bs.e);
                return new EndsMeeting(bs.e, AngleToEndPoint);
            }
            //konec ak sa nejedna ani o jedno pozadovane
            return null;
        }

        public static EndsMeeting GetEndsMeeting(RSensor rs1, RSensor rs2)
        {
            // Sensor ranges are their segment lengths; the ends can meet only if the two centres
            // are the sum of the ranges apart.
            double dist1 = Distances.distance(rs1.b, rs1.e);
            double dist2 = Distances.distance(rs2.b, rs2.e);
            MyLineSegment ls = new MyLineSegment(rs1.b, rs2.b);
            //overenie ci je dlzka lena spravna a nedotyka sa terajsi b stacilo by len over b  = range ale mozno toto je este rychlejsie 
            if (Math.Abs(Distances.distance(rs1.b, rs2.b) - (dist2 + dist1)) < Parameters.pointDeviation)
            {
                double AngleToBeginPoint = Angles.AngleToReachPoint(rs1, rs2.b);
                double AngleToEndPoint = Angles.AngleToReachPoint(rs2, rs1.b);
                // Both sensors must reach each other at the same angle for the ends to meet.
                if (Math.Abs(AngleToBeginPoint - AngleToEndPoint) < Parameters.angleDeviation)
                {
                    MyPoint[] ips = IntersectionMath.intersectionMyLSAndRotSensors(ls, rs1);
                    // A single touching point is expected; more than one throws.
                    if (ips.Count() > 1) throw new Exception("Nemoze byt viac ako jeden prienik!");
                    MyPoint ip = ips[0];
                    return new EndsMeeting(ip, AngleToBeginPoint);
                }


            }
            //konec ak sa nejedna ani o jedno pozadovane
            return null;
        }
	}
}
