/*
 * Holds two sensors as an unordered pair and lets callers compare pairs and test whether a sensor
 * belongs to one.
 */
using System;
using WindowsFormsApplication1.SNetwork;


namespace WindowsFormsApplication1.Events
{
    public class PairOfActers
    {
        public Sensor Acter1;
        public Sensor Acter2;

        public PairOfActers(Sensor Acter1, Sensor Acter2)
        {
            this.Acter1 = Acter1;
            this.Acter2 = Acter2;
        }

        /// <summary>
        /// Order does not matter: a pair of A and B equals a pair of B and A; null or any other
        /// type gives false, and each comparison uses the sensors' own Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is PairOfActers))
            {
                return false;
            }
            PairOfActers aim = (PairOfActers)obj;
            if (aim.Acter1.Equals(Acter1) && aim.Acter2.Equals(Acter2))
            {
                return true;
            }
            if (aim.Acter2.Equals(Acter1) && aim.Acter1.Equals(Acter2))
            {
                return true;
            }
            
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Contain(Sensor s)
        {
            if (Acter1.Equals(s) || Acter2.Equals(s))
            {
                return true;
            }
            return false;
        }
    }
}
