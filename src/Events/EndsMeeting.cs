/*
 * Holds a point and an angle as a pair of public fields, both set by the constructor.
 */
using WindowsFormsApplication1.MyMath;

namespace WindowsFormsApplication1.Events
{
    class EndsMeeting
    {
        public MyPoint mp;
        public double angle;
        public EndsMeeting(MyPoint myPoint, double angle)
        {
            this.mp = myPoint;
            this.angle = angle;
        }

    }
}
