/*
 * Checks saving and loading a network as XML, the number format under another culture, a
 * nonexistent file and the new-network menu command. Menu commands are run by finding the entry by
 * name under the file menu and clicking it, so they go through the form's own handlers. The static
 * Parameters and the current culture are changed during the tests and put back in finally blocks,
 * so later tests see the defaults.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.XMLwork;
using Xunit;

namespace SensorNetwork.Tests
{
    public class FileTests
    {
        static void Menu(Form1 form, string polozka)
        {
            // Looks up the file menu and its entry by their control names; a wrong name makes the
            // lookup return null and the next access throw.
            ToolStripMenuItem subor = (ToolStripMenuItem)form.MainMenuStrip.Items["suborToolStripMenuItem"];
            ToolStripItem item = subor.DropDownItems[polozka];
            // Available is set before PerformClick so the click does not depend on whether the
            // form currently shows the entry.
            item.Available = true;
            item.PerformClick();
        }

        [Fact]
        public void SaveWritesTheOpenedFileAndReadingItBackKeepsTheNetwork()
        {
            Form1 form = Siet.Start();
            SNetwork sn = Program.cloud.sn;
            sn.AddSensor(new BSensor(new MyPoint(2, 2), new MyPoint(8, 2)));
            sn.AddSensor(new RSensor(new MyPoint(4, 4), new MyPoint(6, 4), false));
            sn.AddSensor(new RSensor(new MyPoint(9, 5), new MyPoint(11, 3), true));
            string file = Path.GetTempFileName();
            // The save command writes to the cloud's actualPathToSN, so pointing it at the
            // temporary file makes the save land there.
            Program.cloud.actualPathToSN = file;
            // Non-default RowHeight and scaleFactor are set before saving and reset before
            // reading, so the checks after reading show that the file carries both values and that
            // reading puts them back.
            Parameters.RowHeight = 30;
            Parameters.scaleFactor = 2;
            try
            {
                Menu(form, "ulozitToolStripMenuItem");
                Parameters.RowHeight = 40;
                Parameters.scaleFactor = 1;

                SNetwork read = XML.getSNetworkFromFile(file);

                Assert.Equal(30, Parameters.RowHeight);
                Assert.Equal(2, Parameters.scaleFactor);
                // Types are compared sorted by name and each RSensor is picked by its
                // RotDirection, so the test does not depend on the order in which the file lists
                // the sensors.
                Assert.Equal(new[] { "BSensor", "RSensor", "RSensor" }, read.Sensors.Select(s => s.GetType().Name).OrderBy(n => n));
                BSensor b = read.Sensors.OfType<BSensor>().Single();
                Assert.Equal(new MyPoint(2, 2), b.bTriangleNetPoint);
                Assert.Equal(new MyPoint(8, 2), b.eTriangleNetPoint);
                RSensor cw = read.Sensors.OfType<RSensor>().Single(r => !r.RotDirection);
                Assert.Equal(new MyPoint(4, 4), cw.bTriangleNetPoint);
                Assert.Equal(new MyPoint(6, 4), cw.eTriangleNetPoint);
                RSensor ccw = read.Sensors.OfType<RSensor>().Single(r => r.RotDirection);
                Assert.Equal(new MyPoint(9, 5), ccw.bTriangleNetPoint);
                Assert.Equal(new MyPoint(11, 3), ccw.eTriangleNetPoint);
                // poloha v siete je x * myconst, tak ako pri senzore pridanom klikmi
                Assert.Equal(sn.Sensors[2].e, ccw.e);
            }
            finally
            {
                // Restores the defaults also when an assertion fails, since these parameters are
                // static and shared with the other tests.
                Parameters.RowHeight = 40;
                Parameters.scaleFactor = 1;
                File.Delete(file);
            }
        }

        [Fact]
        public void DecimalPointsInTheFileDoNotDependOnTheCultureAndNegativeCoordinatesDraw()
        {
            Siet.Start();
            string file = Path.GetTempFileName();
            // The hand-written file uses a decimal point and a negative x.
            File.WriteAllText(file, "<SNetwork><BSensor X1=\"-1.5\" Y1=\"2\" X2=\"6.5\" Y2=\"2\" /><RSensor X1=\"3\" Y1=\"3\" X2=\"5\" Y2=\"3\" O=\"0\" /></SNetwork>");
            CultureInfo kultura = CultureInfo.CurrentCulture;
            try
            {
                // nemecka kultura ma desatinnu ciarku a bodku ako oddelovac tisicov
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                // Reading -1.5 under a culture with a decimal comma shows the parser does not use
                // the current culture; saving and reading again under the same culture checks the
                // writer the same way.
                SNetwork sn = XML.getSNetworkFromFile(file);
                Assert.Equal(new MyPoint(-1.5, 2), sn.Sensors[0].bTriangleNetPoint);
                XMLsave.saveNetoworkInFile(sn, file);
                sn = XML.getSNetworkFromFile(file);
                Assert.Equal(new MyPoint(6.5, 2), sn.Sensors[0].eTriangleNetPoint);
                // The culture is restored before drawing so that only the file code runs under
                // de-DE.
                CultureInfo.CurrentCulture = kultura;

                Program.cloud.sn = sn;
                // Drawing a sensor whose start has x -1.5 still places it in mesh cell [0, 0].
                Program.cloud.drawSN(0);
                Assert.Contains(sn.Sensors[0], sn.SensorsInMash[0, 0]);
            }
            finally
            {
                // Repeats the reset in case an assertion throws while de-DE is still set.
                CultureInfo.CurrentCulture = kultura;
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingFileIsReportedAndLeavesTheNetwork()
        {
            Siet.Start();
            SNetwork sn = Program.cloud.sn;
            sn.AddSensor(new BSensor(new MyPoint(2, 2), new MyPoint(8, 2)));

            // For a path that does not exist, addSensorsFromFile returns false and the sensor
            // already in the network stays.
            Assert.False(XML.addSensorsFromFile(sn, Path.Combine(Path.GetTempPath(), "ziadna-siet.xml")));
            Assert.Single(sn.Sensors);
        }

        [Fact]
        public void NewNetworkIsEmptyAndClicksAddToIt()
        {
            Form1 form = Siet.Start();
            SNetwork sn = Program.cloud.sn;
            sn.AddSensor(new BSensor(new MyPoint(2, 2), new MyPoint(8, 2)));
            sn.AddSensor(new RSensor(new MyPoint(4, 4), new MyPoint(6, 4), false));
            Program.cloud.drawSN(0);

            // The assertions use the instance captured before the command, so the new-network
            // command empties that same SNetwork, and the clicks after it add to it too.
            Menu(form, "novaSietToolStripMenuItem");
            Assert.Empty(sn.Sensors);

            EditingTests.Klik(2, 6);
            EditingTests.Klik(6, 6);
            Assert.Single(sn.Sensors);
        }
    }
}
