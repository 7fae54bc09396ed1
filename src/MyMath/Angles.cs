using System;
using WindowsFormsApplication1.SNetwork;


namespace WindowsFormsApplication1.MyMath
{
    public class Angles
    {

       
        /// <summary>
        /// Metoda prevedie radian na stupen
        /// </summary>
        /// <param name="angleRadian"> uhol v radianoch </param>
        /// <returns> funkcia vrati hodnotu v stupnoch </returns>
        public static double RadianToDegree(double angleRadian)
        {
            return (angleRadian * (180.0 / Math.PI));
        }


        /// <summary>
        /// Metoda prevedie stupne na radiany
        /// </summary>
        /// <param name="angle"> uhol v stupnoch </param>
        /// <returns> funkcia vrati uhol v radianoch </returns>
        public static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        /// <summary>
        /// metoda vrati true, ak su uhly rozdielene o mene ako deviation
        /// </summary>
        /// <param name="angle1"></param>
        /// <param name="angle2"></param>
        /// <returns></returns>
        public static bool sameAngles(double angle1, double angle2)
        {
            if (Math.Abs(angle1 - angle2) < Parameters.angleDeviation)
                return true;
            return false;
        }


        /// <summary>
        /// Metoda vrati uhol, o ktory sa senzor musi natocit, aby sa presiel na suradnice zadaneho bodu.
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="mp"></param>
        /// <returns></returns>
        public static double AngleToReachPoint(RSensor rs, MyPoint mp)
        {
            // This is the sensor's current heading from b towards e, measured from the vertical
            // axis.
            double angleV = angleWithVerticalAxis(rs.b, rs.e, rs.b);
            

            // Checked after angleV, so rs.b equal to rs.e throws inside angleWithVerticalAxis
            // first.
            if (mp.Equals(rs.b))
                throw new Exception("Body sa nemozu rovnat");

            double angleP = angleWithVerticalAxis(rs.b, mp, rs.b);
            
            // Gives the clockwise difference in the range (0, 360]. For example, angleV 300 and
            // angleP 30 give 360 - 300 + 30 = 90. Equal angles give 360, never 0.
            double angle = angleP > angleV ? angleP - angleV : 360.0 - angleV + angleP;
            if (rs.RotDirection)            //nazna difinuje orientaciu otocenia. [ nastava ak je e.x < b.x]  -> otocenie bude proti smeru hodinovych rucicisk
                angle = 360 - angle;
            return angle;
        }

        /// <summary>
        /// metoda vrati velkost uhla v triangle pri bode p2 v stupnoch.
        /// </summary>
        public static double angleTriangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {

            double dist1_2 = Distances.distance(x1, y1, x2, y2);
            double dist2_3 = Distances.distance(x2, y2, x3, y3);
            double dist1_3 = Distances.distance(x1, y1, x3, y3);

            if (dist2_3 == 0)               //vypocitat na zaklade vzdialenosti je deliteln cislo
                throw new Exception("distance cannot be 0");

            // Law of cosines for the angle at p2. The value is clamped to [-1, 1] because rounding
            // can push it slightly outside, and Acos would then return NaN.
            double numCos = (dist2_3 * dist2_3 + dist1_2 * dist1_2 - dist1_3 * dist1_3) / (2 * dist2_3 * dist1_2);            

            if (numCos > 1.0)
                numCos = 1;
            if(numCos<-1)
                numCos=-1;

            double rad = Math.Acos(numCos);

            // Only the cosine angle is returned, in degrees from 0 to 180.
            if (dist1_2 * Math.Sin(rad) != 0 && dist1_3 == 0)               //vypocitat na zaklade vzdialenosti je deliteln cislo
                throw new Exception("distance cannot be 0");

            rad = RadianToDegree(rad);

            if(double.IsNaN(rad))
                throw new Exception("B is not a number");
            // A zero dist1_2 makes the cosine 0/0 and gives NaN, which the check above reports.
            return rad;
           
        }

        /// <summary>
        /// metoda vrati velkost uhla v triangle pri bode p2 v stupnoch
        /// </summary>
        public static double angleTriangle(MyPoint p1, MyPoint p2, MyPoint p3)
        {
            return angleTriangle(p1.x, p1.y, p2.x, p2.y, p3.x, p3.y);
        }


        /// <summary>
        /// metoda vrati velkost uhla zvieraneho priamkou vedenou bodmy p1 a p2 s priamkou vedenou bodmy axisPoint a (axisPoint.x, axisPoint.y - 10) 
        /// v stupnoch, tato priamka je vertikalna
        /// </summary>
        public static double angleWithVerticalAxis(MyPoint p1, MyPoint p2, MyPoint axisPoint)
        {
            // One of p1 or p2 must be the axis point. The angle is measured at that point against
            // a point 10 units lower in y.
            if (!(p1.Equals(axisPoint) || p2.Equals(axisPoint)))
                throw new Exception("Ani jeden bod sa nezhoduje so stredovym bodom");

            MyPoint p = p2.Equals(axisPoint) ? p1 : p2;
            MyPoint secP = new MyPoint(axisPoint.x, axisPoint.y - 10);

            if (p1.Equals(p2))
                throw new Exception("nemozu sa rovnat body");
            
           
            // angleTriangle alone gives only 0 to 180. Points to the left of the axis are mapped
            // to 360 minus that angle, so the full range is [0, 360).
            double result = angleTriangle(secP, axisPoint, p);
            if (axisPoint.x > p.x)
                result = 360-result;

            return result;
        }

        /// <summary>
        /// metoda vrati uhol, ktory sklada premenna. velkost prveho uhla 0 (nechcene prvy opise uhol 360). posledny uhol je simple area
        /// a posledny angle je 360
        /// 
        /// Function returns an angle, which senzor has to rotate, so the senzor is in the same angle as senzor B, which angle
        /// is 0.
        /// P.S.   if this senzor has 0, then I need to find how much it has to rotate to get 360. So the senzor B will rotate
        /// so it every simple areas will be clarified.
        /// </summary>
        internal static double angleToReachVerticalAxis(RSensor rs1)
        {
            double angleF = 360 - angleWithVerticalAxis(rs1.b, rs1.e, rs1.b);
            if (rs1.RotDirection)            //nazna difinuje orientaciu otocenia. [ nastava ak je e.x < b.x]  -> otocenie bude proti smeru hodinovych rucicisk
                angleF = 360 - angleF;

            return angleF;
        }
    }
}
