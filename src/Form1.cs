/*
 * Main window of the sensor network editor: it passes panel clicks, buttons, check boxes and menu
 * items on to static helpers and to the shared Program.cloud state, and lends its log box to them
 * through writeText, clearText and removeLastRow. A left click on the panel is handed to Editing,
 * a right-button drag shifts the drawing, and each view check box sets a flag on the drawer before
 * redrawing. Once the form is shown, sensors are loaded and the network is drawn at angle 0.
 */
using System;
using System.Windows.Forms;
using WindowsFormsApplication1.FormActions;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.XMLwork;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hlavne okno: mriezka so sietou senzorov, volby editovania a log.
    /// </summary>
    public partial class Form1 : Form
    {
        // bod, kde sa zacal posun obrazku pravym tlacidlom
        private int posunZacX, posunZacY;

        public Form1()
        {
            // Builds the controls from the designer part, which also wires every handler below,
            // including Shown for the initial load.
            InitializeComponent();
        }

        public void writeText(string s)
        {
            // Each message becomes its own line in the log box.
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
            // Sensors are added to the shared network before drawSN, so the first picture already
            // contains them.
            XML.addSensorsFromFile(Program.cloud.sn, "");
            Program.cloud.drawSN(0);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press is an edit action handled at once; a right press only remembers where a
            // drag starts, and panel1_MouseUp finishes the drag.
            if (e.Button == MouseButtons.Left)
            {
                Editing.ProcessClick(e.X, e.Y);
            }
            if (e.Button == MouseButtons.Right)
            {
                posunZacX = e.X;
                posunZacY = e.Y;
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The shift passed is start minus end, so dragging from (500,500) to (600,560)
                // passes -100 and -60.
                Program.cloud.draw.DrawSensorsOfNetwork(Program.cloud.sn, true, true, posunZacX - e.X, posunZacY - e.Y, true);
            }
        }

        private void buttonPocitaj_Click(object sender, EventArgs e)
        {
            MainClass.mainAlg();
        }

        private void buttonZobraz_Click(object sender, EventArgs e)
        {
            // The designer limits numericUhol to 0..720 with three decimals, so angles of a second
            // full turn can be shown too.
            Program.cloud.drawSN((double)numericUhol.Value);
        }

        private void checkHideSN_CheckedChanged(object sender, EventArgs e)
        {
            // Each view switch stores its flag on the shared drawer first and only then redraws,
            // so the new picture already uses the flag.
            Program.cloud.draw.HideSN = checkHideSN.Checked;
            FormAction.drawSN();
        }

        private void checkWriteGraph_CheckedChanged(object sender, EventArgs e)
        {
            Program.cloud.draw.writeGraph = checkWriteGraph.Checked;
            FormAction.drawSN();
        }

        private void checkPosunGrafu_CheckedChanged(object sender, EventArgs e)
        {
            Program.cloud.draw.posunGrafu = checkPosunGrafu.Checked;
            FormAction.drawSN();
        }

        // Draw kresli na panel mimo Paint, po odkryti panelu sa preto obnovi posledny obrazok.
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (Program.cloud.draw.TriangleNet != null)
            {
                Program.cloud.draw.DrawBitmapToPanel();
                Program.cloud.draw.DrawPalete();
            }
        }

        private void otvoritToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Save item starts hidden in the designer and is handed to the open dialog helper.
            FormAction.OpenDialogForReadSNetwork(ulozitToolStripMenuItem);
        }

        private void ulozitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the shared network without asking for a file.
            XMLsave.saveNetoworkInFile(Program.cloud.sn);
        }

        private void ulozitAkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAction.SaveDialogForSaveSNetwork();
        }

        private void novaSietToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Redraws right after clearing so the panel matches the empty network.
            Program.cloud.sn.clearNetwork();
            FormAction.drawSN();
        }

        // Testy kreslia priamo na panel, preto sa najprv prekresli miesto po zatvorenom menu.
        private void testEventsSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.testEventsSearch();
        }

        private void testAngleToReachPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.testAngleToReachPoint();
        }

        private void endMeetTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.EndMeetTest();
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.test();
        }

        private void testEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.TestEvent();
        }

        private void overTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.OverTest();
        }

        private void overTest2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.OverTest2();
        }

        private void overTest3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            TestClass.OverTest3();
        }
    }
}
