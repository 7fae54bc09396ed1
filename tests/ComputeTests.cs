/*
 * Integration tests that build small networks in the shared Program.cloud, run MainClass.mainAlg
 * and check the events, configurations and additional configurations it stores, plus the form
 * wiring for drawing, view switches, right-drag and the test menu. Each test begins with
 * Siet.Start, and the networks are built by adding sensors and then calling resetActualNetwork.
 * Results are read from static MainClass lists by position and from the log text in Siet.Log.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;
using Xunit;

namespace SensorNetwork.Tests
{
    public class ComputeTests
    {
        // Pevny senzor v riadku 2 a rotujuci senzor so stredom pod nim, dlhy 2 a zo zaciatku
        // natoceny o 30 stupnov pod vodorovnu. Jeho koniec dosiahne riadok 2 pri 180 stupnoch
        // (stlpec 2) a opusti ho pri 300 stupnoch (stlpec 8).
        static Form1 Siet2()
        {
            Form1 form = Siet.Start();
            Program.cloud.sn.AddSensor(new BSensor(new MyPoint(0, 2), new MyPoint(10, 2)));
            Program.cloud.sn.AddSensor(new RSensor(new MyPoint(5, 3), new MyPoint(8, 4), false));
            Program.cloud.sn.resetActualNetwork();
            return form;
        }

        static void Vypocitaj()
        {
            // The form returned by Siet2 is not needed here; only the static results of the
            // computation are checked.
            Siet2();
            MainClass.mainAlg();
        }

        [Fact]
        public void MainAlgFindsTheEventsOfTheGeometryAndAConfigurationAtEachAngleInEveryTurn()
        {
            Vypocitaj();
            Sensor b = Program.cloud.sn.Sensors[0], r = Program.cloud.sn.Sensors[1];

            // The geometry gives exactly one meet and one separation; their x coordinates come out
            // multiplied by Parameters.myconst while y stays 2.
            Assert.Equal(2, MainClass.AllEvents.Count);
            Event meet = MainClass.AllEvents.Single(e => e.type == Event.MEET);
            Event separation = MainClass.AllEvents.Single(e => e.type == Event.SEPARATION);
            Assert.True(Angles.sameAngles(180, meet.angle), meet.ToString());
            Assert.True(Angles.sameAngles(300, separation.angle), separation.ToString());
            Assert.Equal(new MyPoint(2 * Parameters.myconst, 2), meet.location);
            Assert.Equal(new MyPoint(8 * Parameters.myconst, 2), separation.location);
            Assert.True(meet.Acters.Contains(b) && meet.Acters.Contains(r) && meet.Acters.Count == 2);
            Assert.Contains(new PairOfActers(r, b), separation.ActersPairs);

            // Each event angle appears once per turn: 180 and 300, then 180 + 360 = 540 and 300 +
            // 360 = 660.
            double[] uhly = MainClass.Configurations.Select(c => c.angle).ToArray();
            Assert.Equal(4, uhly.Length);
            double[] ocakavane = { 180, 300, 540, 660 };
            for (int i = 0; i < 4; i++)
                Assert.True(Angles.sameAngles(ocakavane[i], uhly[i]), uhly[i].ToString());
            // Three additional configurations per gap between consecutive configurations, counting
            // the wrap from 660 back to 180: 4 gaps times 3 gives 12.
            Assert.Equal(12, MainClass.AdditionalConfigs.Count);
            Assert.Contains("NÁJDENÉ KROKY: ", Siet.Log);
            // A configuration compared with itself must give 0.
            Assert.Equal(0, MainClass.Configurations[0].CompareTo(MainClass.Configurations[0]));
        }

        static double[] UdalostiTroch(bool pevnyPrvy)
        {
            Siet.Start();
            SNetwork sn = Program.cloud.sn;
            BSensor b = new BSensor(new MyPoint(7, 6), new MyPoint(7, 2));
            if (pevnyPrvy) sn.AddSensor(b);
            sn.AddSensor(new RSensor(new MyPoint(9, 2), new MyPoint(5, 8), false));
            sn.AddSensor(new RSensor(new MyPoint(8, 4), new MyPoint(3, 6), true));
            if (!pevnyPrvy) sn.AddSensor(b);
            sn.resetActualNetwork();
            MainClass.mainAlg();
            return MainClass.AllEvents.Where(e => e.Acters.Count == 3).Select(e => e.angle).ToArray();
        }

        [Fact]
        public void AnEventOfThreeSensorsIsFoundWhetherTheFixedOneComesFirstOrLast()
        {
            double[] pevnyPosledny = UdalostiTroch(false);
            // Exactly one three-sensor event, at the same angle whichever position the fixed
            // sensor has in the list.
            Assert.Single(pevnyPosledny);
            Assert.Equal(pevnyPosledny, UdalostiTroch(true));
        }

        [Fact]
        public void EachConfigurationHasEquivalentPointsInTheThreeAdditionalOnesOnBothSides()
        {
            Vypocitaj();
            int n = MainClass.Configurations.Count;
            for (int i = 0; i < n; i++)
            {
                // The index (i + 1) % n wraps the last configuration to the first, so for i = 3
                // the 660 configuration is paired with the 180 one and with additional
                // configurations 9 to 11.
                Configuration conf1 = MainClass.Configurations[i], conf2 = MainClass.Configurations[(i + 1) % n];
                foreach (Configuration medzi in MainClass.AdditionalConfigs.Skip(3 * i).Take(3))
                {
                    // At the angle of each additional configuration, both neighbouring
                    // configurations must have at least one point with an equivalent point.
                    Assert.Contains(conf1.SPs, p => p.getEqSPsWithAngle(medzi.angle).Count > 0);
                    Assert.Contains(conf2.SPs, p => p.getEqSPsWithAngle(medzi.angle).Count > 0);
                }
            }
        }

        [Fact]
        public void AdditionalConfigurationsCarryThePointsOfTheEventsAroundThem()
        {
            Vypocitaj();
            MyPoint rozidenie = new MyPoint(8 * Parameters.myconst, 2);
            MyPoint stretnutie = new MyPoint(2 * Parameters.myconst, 2);

            // medzi 300 a 540 stupnami (indexy 3 az 5): rozidenie pri 300 a stretnutie pri 180 + 360
            for (int i = 3; i < 6; i++)
            {
                SPoint[] pridane = MainClass.AdditionalConfigs[i].SPs.Where(p => p.AddedAsEventLocation).ToArray();
                Assert.Equal(2, pridane.Length);
                Assert.Contains(pridane, p => p.Location.Equals(rozidenie) && p.ForAddEqSPs.Single().Location.Equals(rozidenie));
                Assert.Contains(pridane, p => p.Location.Equals(stretnutie));
            }
            // medzi 180 a 300 stupnami nie je ziadne rozidenie na zaciatku ani stretnutie na konci
            Assert.DoesNotContain(MainClass.AdditionalConfigs[0].SPs, p => p.AddedAsEventLocation);
        }

        [Fact]
        public void DrawingAtAConfigurationAngleWritesItsGraphUnlessTurnedOff()
        {
            Vypocitaj();
            // Index 1 is the configuration at 300 degrees.
            Configuration conf = MainClass.Configurations[1];
            Program.myForm.clearText();

            Program.cloud.drawSN(conf.angle);

            // Dropping \r from both sides compares the texts regardless of \r\n or \n line breaks.
            string log = Siet.Log.Replace("\r", "");
            Assert.Contains(conf.InductedGraph.ToString().Replace("\r", ""), log);
            Assert.Contains(conf.SAreasToString().Replace("\r", ""), log);

            ((CheckBox)Program.myForm.Controls["checkWriteGraph"]).Checked = false;
            Program.myForm.clearText();
            Program.cloud.drawSN(conf.angle);
            Assert.DoesNotContain("Vertices:", Siet.Log);
        }

        static void Mys(Control c, string udalost, MouseButtons tlacidlo, int x, int y)
        {
            // Calls the protected OnMouseDown or OnMouseUp by reflection; they raise the panel
            // events that Form1 handles, with one click and no wheel delta.
            typeof(Control).GetMethod(udalost, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(tlacidlo, 1, x, y, 0) });
        }

        [Fact]
        public void ViewSwitchesSetTheDrawerAndARightDragMovesThePicture()
        {
            Form1 form = Siet.Start();
            Program.cloud.drawSN(0);

            ((CheckBox)form.Controls["checkHideSN"]).Checked = true;
            ((CheckBox)form.Controls["checkPosunGrafu"]).Checked = true;
            ((CheckBox)form.Controls["checkWriteGraph"]).Checked = false;
            Assert.True(Program.cloud.draw.HideSN);
            Assert.True(Program.cloud.draw.posunGrafu);
            Assert.False(Program.cloud.draw.writeGraph);

            // The first drag passes 500 - 600 = -100 and 500 - 560 = -60, the second 600 - 610 =
            // -10 and 0; the drawer ends at -110 and -60, so shifts of successive drags add up.
            Mys(form.panel1, "OnMouseDown", MouseButtons.Right, 500, 500);
            Mys(form.panel1, "OnMouseUp", MouseButtons.Right, 600, 560);
            Mys(form.panel1, "OnMouseDown", MouseButtons.Right, 600, 560);
            Mys(form.panel1, "OnMouseUp", MouseButtons.Right, 610, 560);
            // obrazok ide za mysou: Draw posun odcitava
            Assert.Equal(-110, Program.cloud.draw.posunX);
            Assert.Equal(-60, Program.cloud.draw.posunY);
        }

        [Fact]
        public void EventsSearchFromTheTestMenuLogsTheCountAndEachEvent()
        {
            Form1 form = Siet2();
            Program.myForm.clearText();

            // Menu items are looked up by name through the strip and its drop-down, and
            // PerformClick runs the same Click handler as choosing the item.
            ToolStripMenuItem testy = (ToolStripMenuItem)form.MainMenuStrip.Items["testyToolStripMenuItem"];
            testy.DropDownItems["testEventsSearchToolStripMenuItem"].PerformClick();

            // Splitting on \n and trimming removes \r and blank lines; the last three lines are
            // the event count and one line per event with its type, angle and acter indices.
            string[] riadky = Siet.Log.Split('\n').Select(r => r.Trim()).Where(r => r.Length > 0).ToArray();
            Assert.Equal(new[] { "2", "EVENT: stretnutie ;uhol: 180 aktéry: 0,1,", "EVENT: rozidenie ;uhol: 300 aktéry: 0,1," }, riadky.Skip(riadky.Length - 3));
        }
    }
}
