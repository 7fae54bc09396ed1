/*
 * Models a sample point at a rotation angle and location, tagged with the sensors that own it in
 * general, at a beginning and at an end. Equivalence with points of a neighbouring configuration
 * is decided in IsItEquivalentNextSPoint, collected by ComputeEqSPointsNext and stored through
 * addEqSP. EquivalenceSearch calls these on both points of each match. ForAddEqSPs holds points
 * that count as equivalent regardless of owners. Equals treats two points as the same when their
 * locations match and their angles modulo 360 are within Parameters.angleDeviation. Every Contains
 * over SPoint lists uses that equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.Events;

namespace WindowsFormsApplication1.SNetwork
{
    public class SPoint
    {
        public double Angle;
        public MyMath.MyPoint Location;
        /// <summary>
        /// -1 means no graph index has been assigned; ToString leaves the index out in that case.
        /// </summary>
        public int GraphIndex = -1;

        public bool inters;
        public bool end;
        public bool beginning;
        public bool speacial;

        /// <summary>
        /// Private; readers get it through hasEqSP, getEqSPsWithAngle or the copy from getAllEqSPs.
        /// </summary>
        private List<SPoint> EquivalentSPoints = new List<SPoint>(10);
        /// <summary>
        /// Checked in both directions by IsItEquivalentNextSPoint, so adding a point on either side
        /// is enough to force equivalence.
        /// </summary>
        public List<SPoint> ForAddEqSPs = new List<SPoint>(10);
        public bool AddedAsEventLocation;
        public List<Sensor> Owners = new List<Sensor>(5);
        public List<Sensor> OwnersEnd = new List<Sensor>(3);
        public List<Sensor> OwnersBeg = new List<Sensor>(3);


        /// <summary>
        /// Each non-null list is copied with ToList, so later AddOwner calls do not touch the
        /// caller's list; a null argument leaves the field's empty default.
        /// </summary>
        public SPoint(List<Sensor> Owners, List<Sensor> OwnersBeg, List<Sensor> OwnersEnd, double Angle, MyMath.MyPoint location)
        {
            if (Owners != null)
            {
                this.Owners = Owners.ToList();
            }
            if (OwnersBeg != null)
            {
                this.OwnersBeg = OwnersBeg.ToList();
            }
            if (OwnersEnd != null)
            {
                this.OwnersEnd = OwnersEnd.ToList();
            }
            this.Angle = Angle;
            this.Location = location;
        }

        /// <summary>
        /// Prida zoznam vlastnikov tohto bodu
        /// </summary>
        /// <param name="list">zoznam senzorov</param>
        public void AddOwners(List<Sensor> list)
        {
            if (list == null)
            {
                // Unlike the constructor, a null list here is an error rather than "no owners".
                throw new Exception("zoznam vlastnikov je null!");
            }
            foreach(Sensor s in list)
            {
                AddOwner(s);
            }
        }

        /// <summary>
        /// pridanie senzora do zoznamu vlastnikov
        /// </summary>
        /// <param name="s">senzor</param>
        public void AddOwner (Sensor s)
        {
            // Sensor equality decides duplicates, so adding the same sensor twice keeps one entry;
            // the same holds for the beginning and end lists below.
            if(!Owners.Contains(s))
            {
                Owners.Add(s);
            }
        }

        public void AddOwnerBeg(Sensor s)
        {
            if (!OwnersBeg.Contains(s))
            {
                OwnersBeg.Add(s);
            }
        }

        public void AddOwnerEnd(Sensor s)
        {
            if (!OwnersEnd.Contains(s))
            {
                OwnersEnd.Add(s);
            }
        }

        /// <summary>
        /// najde spolocnych vlastnikov v tom istom uhle
        /// </summary>
        public List<Sensor> getCommonOwners(SPoint sp2)
        {
            return getCommon(Owners, sp2.Owners);
        }

        public List<Sensor> getCommonOwnersBeg(SPoint sp2)
        {
            return getCommon(OwnersBeg, sp2.OwnersBeg);
        }

        public List<Sensor> getCommonOwnersEnd(SPoint sp2)
        {
            return getCommon(OwnersEnd, sp2.OwnersEnd);
        }

        /// <summary>
        /// Keeps list1's order and any repeats in it: list1 {A, B, C} and list2 {C, A} give {A, C}.
        /// </summary>
        public static List<Sensor> getCommon(List<Sensor> list1, List<Sensor> list2)
        {
            List<Sensor> Common = new List<Sensor>(10);
            foreach (Sensor sen in list1)
            {
                if (list2.Contains(sen))
                {
                    Common.Add(sen);
                }
            }
            return Common;
        }


        /// <summary>
        /// prida zoznam bodov k ekvivalentnym bodom
        /// </summary>
        public void addEqSPs(List<SPoint> sps)
        {
            foreach (SPoint sp in sps)
            {
                addEqSP(sp);
            }
        }

        /// <summary>
        /// prida bod k ekvivalentnym bodom
        /// </summary>
        public void addEqSP(SPoint sp)
        {
            // Contains uses SPoint.Equals, so a different object at the same location and an angle
            // within the deviation counts as already present and is not added.
            if (!EquivalentSPoints.Contains(sp))
            {
                EquivalentSPoints.Add(sp);
            }
        }

        public void addForAddEqSPs(List<SPoint> sps)
        {
            foreach (SPoint sp in sps)
            {
                addForAddEqSP(sp);
            }
        }

        public void addForAddEqSP(SPoint sp)
        {
            if (!ForAddEqSPs.Contains(sp))
            {
                ForAddEqSPs.Add(sp);
            }
        }


        /// <summary>
        /// ci zoznam ekvivalentnych bodov obsahuje dany bod
        /// </summary>
        public bool hasEqSP(SPoint sp)
        {
            if (EquivalentSPoints.Contains(sp))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ci je dany bod ekvivalentny tomuto bodu
        /// </summary>
        public bool IsItEquivalentNextSPoint(SPoint sp, List<WindowsFormsApplication1.Events.Event> Separs)
        {
            // Four tests in order, and the first that passes decides: two beginnings sharing a
            // beginning owner, then two ends sharing an end owner. Next come at least two common
            // owners with some pair of them not separated, and last an explicit entry in either
            // point's ForAddEqSPs.
            if (beginning && sp.beginning)
            {
                if (getCommonOwnersBeg(sp).Count > 0)
                {
                    return true;
                }
            }
            if (end && sp.end)
            {
                if (getCommonOwnersEnd(sp).Count > 0)
                {
                    return true;
                }
            }
            List<Sensor> CommonOwners = getCommonOwners(sp);
            if (getCommonOwners(sp).Count > 1 && EquivalenceSearch.areTwoWithoutSepar(CommonOwners, Separs))
            {
                return true;
            }
            
            if (sp.ForAddEqSPs.Contains(this) || this.ForAddEqSPs.Contains(sp))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// vypocita ekvivalentne body k tomuto bodu
        /// </summary>
        public List<SPoint> ComputeEqSPointsNext(List<SPoint> listOfSp, List<WindowsFormsApplication1.Events.Event> Separs)
        {
            // Result follows the order of listOfSp and is empty when nothing matches.
            List<SPoint> EqSPs = new List<SPoint>(5);
            foreach (SPoint sp in listOfSp)
            {
                if (IsItEquivalentNextSPoint(sp, Separs))
                {
                    EqSPs.Add(sp);
                }
            }
            return EqSPs;
        }

        public override bool Equals(object obj)
        {
            double angle = Parameters.angleDeviation;
            if (!(obj is SPoint))
            {
                return false;
            }
            SPoint ob = (SPoint)obj;
            // Both angles are reduced modulo 360, so 370 and 10 compare as equal angles.
            if (Math.Abs((ob.Angle % 360) - (Angle % 360)) < angle && ob.Location.Equals(Location))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// textova reprezentacia
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            if (GraphIndex == -1)
            {
                return "SP: loc " + Location.ToString() + ";angle " + Angle.ToString() + ";end " + end.ToString() + ";beg " + beginning.ToString() + ";inters " + inters.ToString(); ;
            }
            return "SP:" + GraphIndex.ToString() + " loc " + Location.ToString() + ";angle " + Angle.ToString() + ";end " + end.ToString() + ";beg " + beginning.ToString() + ";inters " + inters.ToString();
        }

        /// <summary>
        /// vrati ekvivalentne body s danym uhlom
        /// </summary>
        internal List<SPoint> getEqSPsWithAngle(double angle)
        {
            List<SPoint> EquivalentSPointwthAngle = new List<SPoint>(3);
            // Returns a new, possibly empty list in every case, so callers may modify the result
            // freely.
            if (EquivalentSPoints == null || EquivalentSPoints.Count == 0)
            {
                return EquivalentSPointwthAngle;
            }
            foreach (SPoint osp in EquivalentSPoints)
            {
                // The angle tolerance here is the one Angles.sameAngles applies, not
                // Parameters.angleDeviation used by Equals.
                if (MyMath.Angles.sameAngles(osp.Angle,angle))
                {
                    EquivalentSPointwthAngle.Add(osp);
                }
            }
            return EquivalentSPointwthAngle;
        }

        internal List<SPoint> getAllEqSPs()
        {
            // Returns a copy, so callers cannot change this point's private equivalence list.
            return EquivalentSPoints.ToList();
        }
    }
}
