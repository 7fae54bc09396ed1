/*
 * Starts the form as the program does, from the build output folder, and checks that the first
 * showing loads the network file shipped with the project and draws it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;
using Xunit;

namespace SensorNetwork.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstShowingLoadsTheShippedNetworkAndDrawsIt()
        {
            string dir = Environment.CurrentDirectory;
            // program sa spusta z src/bin/Debug, odkial cita ..\..\SensorNetwork\SNetwork.xml
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/bin/Debug");
            try
            {
                Form1 form = Siet.Start();
                form.Show();
                // DoEvents processes the messages queued by Show, so the handlers that load and
                // draw the network run before the checks.
                Application.DoEvents();

                SNetwork sn = Program.cloud.sn;
                Assert.Equal(3, sn.Sensors.OfType<BSensor>().Count());
                RSensor[] rs = sn.Sensors.OfType<RSensor>().ToArray();
                Assert.Equal(2, rs.Length);
                Assert.Equal(new MyPoint(7, 3), rs[0].bTriangleNetPoint);
                Assert.Equal(new MyPoint(9, 3), rs[0].eTriangleNetPoint);
                Assert.False(rs[0].RotDirection);
                Assert.True(rs[1].RotDirection);
                Assert.NotNull(Program.cloud.draw.TriangleNet);
                Assert.Contains("Prepocital som staticke pries. a prekrytia", Siet.Log);
                form.Close();
            }
            finally
            {
                // Restores the working directory so later tests do not run from the program
                // folder.
                Environment.CurrentDirectory = dir;
            }
        }
    }
}
