/*
 * Drives the form's editing mode through simulated panel clicks and checks the resulting sensors
 * and the log text. Each test starts from a fresh form and cloud through Siet.Start. The radio
 * buttons on the form decide which kind of sensor a pair of clicks adds, or switch the pair to
 * deletion.
 */
using System;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.FormActions;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;
using Xunit;

namespace SensorNetwork.Tests
{
    public class EditingTests
    {
        // klik na bod mriezky (stlpec, riadok) v pixeloch panelu
        internal static void Klik(int stlpec, int riadok)
        {
            // Converts a grid point to panel pixels: x is column times RowHeight times myconst,
            // rounded, and y is row times RowHeight, truncated; with RowHeight 40, row 2 gives y
            // 80.
            double rh = Parameters.RowHeight;
            Editing.ProcessClick((int)Math.Round(stlpec * rh * Parameters.myconst), (int)(riadok * rh));
        }

        [Fact]
        public void TwoClicksAddTheCheckedKindSamePointIsRefusedAndDeleteRemoves()
        {
            Form1 form = Siet.Start();
            SNetwork sn = Program.cloud.sn;

            // With no radio changed, a click pair adds a BSensor; the clockwise radio then gives
            // RotDirection false and the counterclockwise radio gives true.
            Klik(2, 2); Klik(6, 2);
            form.radioRSCW.Checked = true;
            Klik(4, 4); Klik(6, 4);
            form.radioRSCCW.Checked = true;
            Klik(9, 5); Klik(11, 3);

            Assert.IsType<BSensor>(sn.Sensors[0]);
            Assert.Equal(new MyPoint(2, 2), sn.Sensors[0].bTriangleNetPoint);
            Assert.Equal(new MyPoint(6, 2), sn.Sensors[0].eTriangleNetPoint);
            Assert.False(((RSensor)sn.Sensors[1]).RotDirection);
            Assert.Equal(new MyPoint(4, 4), sn.Sensors[1].bTriangleNetPoint);
            Assert.True(((RSensor)sn.Sensors[2]).RotDirection);
            Assert.Equal(new MyPoint(11, 3), sn.Sensors[2].eTriangleNetPoint);
            Assert.Contains("!!! AKCIA USPESNA : pridany senzor", Siet.Log);

            // Two clicks on the same point are refused, so the count stays at three.
            Klik(8, 6); Klik(8, 6);
            Assert.Equal(3, sn.Sensors.Count);
            Assert.Contains("!!!vybarali ste rovnake body : AKCIA NEUSPESNA", Siet.Log);

            form.radioAdd.Checked = false;
            // Unchecking radioAdd turns a click pair into a deletion; these clicks come in the
            // reverse order of how the clockwise sensor was added, and that sensor is still
            // removed.
            Klik(6, 4); Klik(4, 4);
            Assert.Equal(2, sn.Sensors.Count);
            Assert.DoesNotContain(sn.Sensors, s => s is RSensor && !((RSensor)s).RotDirection);
            Assert.Contains("!!! AKCIA USPESNA : senzor vymazany", Siet.Log);
            Klik(0, 0); Klik(2, 0);
            Assert.Equal(2, sn.Sensors.Count);
            Assert.Contains("!!! AKCIA NEUSPESNA : ziadny senzor sa nezhodoval", Siet.Log);
        }
    }
}
