/*
 * Handlers for menu actions. They load a network from an XML file into Program.cloud and redraw
 * it, save the current network to XML, trim trailing lines from a log text box, and redraw the
 * shared network with default options.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.XMLwork;

namespace WindowsFormsApplication1.FormActions
{
    class FormAction
    {
        static public void OpenDialogForReadSNetwork(ToolStripMenuItem uloz)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select a Cursor File";
            dialog.Filter = "Sensor network|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Program.cloud.sn = XML.getSNetworkFromFile(dialog.FileName);
                Program.cloud.actualPathToSN = dialog.FileName;
                uloz.Available = true;

            }
            // Runs whether or not a file was chosen, so cancelling still marks the current network
            // changed and redraws it.
            Program.cloud.sn.changed = true;

            Program.cloud.drawSN(0);
        }

        /// <summary>
        /// Removes the last two lines, then re-appends the new last line with a trailing CRLF. Text
        /// ending in a newline yields a final empty line, so ["a","b","c",""] becomes
        /// ["a","b\r\n"]. A single line leaves one empty line plus CRLF.
        /// </summary>
        static public void removeLastRow(RichTextBox rtx)
        {
            List<String> lines = rtx.Lines.ToList();
            if (lines.Count > 0)
            {
                lines.RemoveAt(lines.Count - 1);
                if (lines.Count > 0)
                {
                    lines.RemoveAt(lines.Count - 1);
                }
                String ActualLastLine = "";
                if (lines.Count > 0)
                {
                    ActualLastLine = lines.ElementAt(lines.Count - 1);
                    lines.RemoveAt(lines.Count - 1);
                }

                lines.Add(ActualLastLine + "\r\n");
                rtx.Lines = lines.ToArray();
                rtx.Refresh();
            }
        }

        public static void SaveDialogForSaveSNetwork()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.Filter = "Sensor network|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                XMLsave.saveNetoworkInFile(Program.cloud.sn, dialog.FileName);
            }
        }

        internal static void drawSN()
        {
            // Draws with intersections shown and the offset reset to zero, because shifting is
            // disabled.
            Program.cloud.draw.DrawSensorsOfNetwork(Program.cloud.sn, true, false, true);

        }
    }
}
