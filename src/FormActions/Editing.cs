/*
 * Turns two clicks on the drawing into a sensor edit on Program.cloud.sn. Each click is snapped to
 * a row and column; the first is kept in p1 and the second in p2. When the two differ, a sensor is
 * added or deleted, as the form's radio buttons choose.
 */
using System;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.FormActions
{
    class Editing
    {
        /// <summary>
        /// p1 and p2 are static and persist between clicks; a null p1 means the next click is the
        /// first of a pair.
        /// </summary>
        static MyPoint p1;
        static MyPoint p2;

        private static void AddSensor()
        {
            SNetwork.SNetwork sn = Program.cloud.sn;

            Sensor s = new SNetwork.Sensor();

            // The checks run in turn, so a later checked button overrides an earlier one; with
            // none checked the plain Sensor created above is added.
            if (Program.myForm.radioBS.Checked)
            {
                s = new BSensor(new MyPoint(p1), new MyPoint(p2));
            }

            if (Program.myForm.radioRSCCW.Checked)
            {
                s = new RSensor(new MyPoint(p1), new MyPoint(p2), true);
            }

            if (Program.myForm.radioRSCW.Checked)
            {
                s = new RSensor(new MyPoint(p1), new MyPoint(p2), false);
            }

            sn.AddSensor(s);
            sn.resetActualNetwork();
            Program.myForm.writeText("!!! AKCIA USPESNA : pridany senzor " + s.ToString());
            Program.cloud.drawSN(0);
        }

        private static void DellSensor()
        {
            SNetwork.SNetwork sn = Program.cloud.sn;
            bool h = sn.deleteSensorWithActualPosition(p1, p2);
            if (h)
            {
                sn.resetActualNetwork();
                Program.myForm.writeText("!!! AKCIA USPESNA : senzor vymazany");
                Program.cloud.draw.DrawSensorsOfNetwork(Program.cloud.sn, true, false, true);
            }
            else
            {
                Program.myForm.writeText("!!! AKCIA NEUSPESNA : ziadny senzor sa nezhodoval");
            }
        }

        /// <summary>
        /// r is the row and s the column; x comes from the column and y from the row, both divided
        /// by scaleFactor. Returns true only on a second click whose point differs from the first.
        /// </summary>
        private static bool ProcessChosingPoints(int r, int s)
        {

            int unscaleXSize = Parameters.scaleFactor;
            if (p1 == null)
            {
                Program.myForm.clearText();
                Program.myForm.writeText("prvy bod (stlpec,riadok):(" + s + ", " + r + ")");
                p1 = new MyPoint((double)s/unscaleXSize, (double)r/unscaleXSize);
                return false;
            }
            else
            {
                Program.myForm.writeText("druhy bod (stlpec,riadok):(" + s + ", " + r + ")");
                p2 = new MyPoint((double)s / unscaleXSize, (double)r / unscaleXSize);
            }
            // Picking the same point twice discards both, so the next click starts a new pair.
            if (p1.Equals(p2))
            {
                Program.myForm.writeText("!!!vybarali ste rovnake body : AKCIA NEUSPESNA ");
                p1 = null;
                p2 = null;
                return false;
            }
            else
            {
                return true;
            }
        }

        internal static void ProcessClick(int x, int y)
        {

            int rh = Parameters.RowHeight;
            double myConst = Parameters.myconst;
            double xoffset = rh * myConst;

            // With RowHeight 40 and myconst 1/√3 a column is about 23.09 wide, so a click at (100,
            // 85) gives row round(2.125) = 2 and column round(4.33) = 4.
            int row = (int)Math.Round((y+0.0) / (rh+0.0), 0);
            int cell = (int)Math.Round(x / xoffset, 0);

            bool Accept = ProcessChosingPoints(row, cell);
            if (Accept)
            {
                if (Program.myForm.radioAdd.Checked)
                {
                    AddSensor();
                }
                else
                {
                    DellSensor();
                }
                // Cleared only after an action; a first click or a rejected pair is handled inside
                // ProcessChosingPoints.
                p1 = null;
                p2 = null;
            }
        }


    }
}
