/*
 * Sensor whose end point e turns about its begin point b. The constructors store initial begin and
 * end points with x scaled by Parameters.myconst, and resetPosition restores b and e from them.
 * Rotation turns the vector from b to e clockwise or counterclockwise, according to RotDirection.
 * Each rotation adds to actualRotAngle and clears the sensor's dynamic intersections and
 * distance-tagged points, so those must be found again after turning.
 */
using System;
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.SNetwork
{
    public class RSensor : Sensor
    {
       
        public MyPoint InitialBegin;
        public MyPoint InitialEnd;
        
        public double DetectAngle;
        public static readonly bool CLOCKWISE = true;
        public static readonly bool COUNTERCLOCKWISE = false;
        /// <summary>
        /// A static default shared by all instances. The constructors still take the direction
        /// explicitly.
        /// </summary>
        public static bool PreDefinedDirection = CLOCKWISE;
        public bool RotDirection;

        //*******CONTRUCTORS*************************************************
        public RSensor(MyPoint bT, MyPoint eT, bool direction)
            : base(bT, eT)
        {
            this.SetFields(bT, eT, direction, 0);
        }

        public RSensor(double x1, double y1, double x2, double y2, bool direction):base()
        {
            this.SetFields(new MyPoint(x1, y1), new MyPoint(x2, y2), direction, 0);
        }


        //*******PUBLIC*************************************************
        public void RotateSensorFromInitialRadian(double angleRadian)
        {
            // Resetting first makes the angle absolute from the initial position, instead of
            // adding it to the current one.
            resetPosition();
            RotateSensorRadian(angleRadian);
        }

        internal override void RotateSensorFromInitial(double angle)
        {
            resetPosition();
            RotateSensor(angle);
        }

        internal override void RotateSensor(double angle)
        {
            RotateSensorRadian(Angles.DegreeToRadian(angle));
        }

        public void RotateSensorRadian(double angleRadian)
        {
            // Kept in degrees and accumulated across calls until resetPosition sets it to 0.
            actualRotAngle += Angles.RadianToDegree(angleRadian);
            IntersectionsDynamic.Clear();
            ActualSPsWithDist.Clear();
            double yr1 = this.e.y - this.b.y;
            double xr1 = this.e.x - this.b.x;
            //dopocitam a*cos - b*sin pre sirku
            double cosA = Math.Cos(angleRadian);
            double sinA = Math.Sin(angleRadian);
            // Counterclockwise uses the standard rotation matrix, and clockwise uses its
            // transpose. With b at the origin, e at (1,0) and 90 degrees, counterclockwise gives
            // (0,1) and clockwise gives (0,-1).
            if (!RotDirection)
            {
                this.e.x = xr1 * cosA - yr1 * sinA + this.b.x;
                this.e.y = xr1 * sinA + yr1 * cosA + this.b.y;
            }
            else
            {
                this.e.x = xr1 * cosA + yr1 * sinA + this.b.x;
                this.e.y = -(xr1 * sinA) + yr1 * cosA + this.b.y;
            }
        }

        //*******PRIVATE*************************************************
        private void SetFields(MyPoint bT, MyPoint eT, bool direction, double angle)
        {
            // Only x is scaled by this constant; y is kept. The unscaled bT and eT are stored as
            // the triangle-net points.
            double c = Parameters.myconst;

            this.RotDirection = direction;
            this.DetectAngle = 0;
            
            this.InitialBegin = new MyPoint(bT.x * c, bT.y);
            this.InitialEnd = new MyPoint(eT.x * c, eT.y);
            eTriangleNetPoint = eT;
            bTriangleNetPoint = bT;
        }

        public override string ToString()
        {
            return "id="+this.id + "[center: " + this.b.ToString() + ",pos: " + this.e.ToString() + ", rot:" + this.RotDirection.ToString()+"]";
        }

        internal override void resetPosition()
        {
            ActualSPsWithDist.Clear();
            // New MyPoint objects are built here, so rotating e afterwards does not move the
            // object InitialEnd refers to.
            e = new MyPoint(this.InitialEnd);
            b = new MyPoint(this.InitialBegin);
            this.actualRotAngle = 0;
        }
    }
}
