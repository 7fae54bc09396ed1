using System;
using System.Windows.Forms;
using WindowsFormsApplication1.FormActions;
using WindowsFormsApplication1.XMLwork;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hlavne okno: mriezka so sietou senzorov, volby editovania a log.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        public void writeText(string s)
        {
            richTextBox1.AppendText(s + "\r\n");
        }

        public void clearText()
        {
            richTextBox1.Clear();
        }

        public void removeLastRow()
        {
            FormAction.removeLastRow(richTextBox1);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            XML.addSensorsFromFile(Program.cloud.sn, "");
            Program.cloud.drawSN(0);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Editing.ProcessClick(e.X, e.Y);
            }
        }
    }
}
