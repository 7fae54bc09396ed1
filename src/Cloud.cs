/*
 * Holds the shared sensor network and its drawing helper, relays log text and row removal to the
 * main form, and redraws the network after rotating it by a given amount.
 */
namespace WindowsFormsApplication1
{
    public class Cloud
    {
        public SNetwork.SNetwork sn = new SNetwork.SNetwork();
        public Drawing.Draw draw = new Drawing.Draw(Program.myForm.panel1);
        public string actualPathToSN;

        public void WriteToLog(string s)
        {
            Program.myForm.writeText(s);
        }

        public void removeLastRow()
        {
            Program.myForm.removeLastRow();
        }

        public void drawSN(double p)
        {
            Program.cloud.sn.rotateNetworkAndSearchInters(p);
            Program.cloud.draw.DrawSensorsOfNetwork(Program.cloud.sn, true, false, true);
        }

    }
}
