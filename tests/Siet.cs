using System.Collections.Generic;
using System.Windows.Forms;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.SNetwork;
using Xunit;

// Testy zdielaju Program.myForm a Program.cloud, preto nebezia paralelne.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SensorNetwork.Tests
{
    /// <summary>
    /// Spusti okno a cloud tak ako Program.Main a cita log okna.
    /// </summary>
    static class Siet
    {
        public static Form1 Start()
        {
            MainClass.AllEvents = null;
            MainClass.Configurations = new List<Configuration>();
            MainClass.AdditionalConfigs = null;
            Sensor.maxid = 0;
            Program.myForm = new Form1();
            Program.cloud = new Cloud();
            return Program.myForm;
        }

        public static string Log
        {
            get { return Program.myForm.Controls.Find("richTextBox1", true)[0].Text; }
        }
    }
}
