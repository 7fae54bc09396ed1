/*
 * Holds a list of sensors (the acters) used as a set: the adders skip sensors already present, and
 * two instances are equal when they hold the same sensors in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.Events
{
    public class WithActers
    {
        #region attributes
        public List<Sensor> Acters = new List<Sensor>(10);
        #endregion

        #region methods
        /// <summary>
        /// Contains goes through Sensor.Equals, so a sensor equal to one already listed is skipped
        /// and insertion order is kept.
        /// </summary>
        public void addActer(Sensor s)
        {
            if (!this.Acters.Contains(s))
            {
                this.Acters.Add(s);
            }
        }
        public void addActers(Sensor s1, Sensor s2)
        {
            addActer(s1);
            addActer(s2);
        }
        public void addActers(List<Sensor> listOfActers)
        {
            foreach(Sensor s in listOfActers)
            {
                addActer(s);
            }
        }
        /// <summary>
        /// Ids 3 and 7 give "aktéry: 3,7," with a trailing comma; an empty list gives only the
        /// prefix.
        /// </summary>
        public override string ToString()
        {
            string retStr = "aktéry: ";
            foreach (Sensor s in this.Acters)
            {
                retStr += s.id.ToString() + ",";
            }
            return retStr;
        }

        public override bool Equals(object obj)
        {
            //sem pri opakovani roztriedit premene 
            if (!(obj is WithActers)) return false;
            WithActers other = (WithActers)obj;
            // The counts must match first; then every sensor of other must be in this list, so
            // {A,B} equals {B,A}.
            if (other.Acters.Count != this.Acters.Count) return false;
            
            foreach (Sensor s in other.Acters)
            {
                if (!this.Acters.Contains((s))) return false;
            }
            return true;
        }
        #endregion

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
