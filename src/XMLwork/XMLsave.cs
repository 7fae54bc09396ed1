/*
 * Serialises a sensor network to XML. The root is SNetwork, with one BSensor or RSensor element
 * per sensor holding endpoint coordinates, followed by Raster and RowHeight elements for the scale
 * settings. The path-less overload writes to Program.cloud.actualPathToSN. A log line is written
 * and true returned after the document is saved.
 */
using System.Globalization;
using System.Linq;
using System.Xml;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.XMLwork
{
    class XMLsave
    {
        public static bool saveWithEvent = false;
        //Funkcia ktora ulozi siet SNetwork sn do XML subory a vrati true/false podla toho ci zapis prebehol uspesne

        public static bool saveNetoworkInFile(SNetwork.SNetwork sn)
        {
            return saveNetoworkInFile(sn, Program.cloud.actualPathToSN);
        }

        internal static bool saveNetoworkInFile(SNetwork.SNetwork sn, string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("SNetwork");
            doc.AppendChild(root);
            XmlNode sNode;
            XmlAttribute atr1, atr2, atr3, atr4, atrRD, attrDA;
            // Coordinates come from bTriangleNetPoint and eTriangleNetPoint rather than b and e.
            // They are formatted with the invariant culture, so the decimal separator is always
            // '.'.
            foreach (Sensor s in sn.Sensors)
            {
                atr1 = doc.CreateAttribute("X1");
                atr2 = doc.CreateAttribute("Y1");
                atr3 = doc.CreateAttribute("X2");
                atr4 = doc.CreateAttribute("Y2");
                atrRD = doc.CreateAttribute("O");
                attrDA = doc.CreateAttribute("A");
                // Any sensor that is not a BSensor is written as an RSensor element.
                if (s is BSensor) sNode = doc.CreateElement("BSensor");
                else sNode = doc.CreateElement("RSensor");
                atr1.Value = s.bTriangleNetPoint.x.ToString(CultureInfo.InvariantCulture);
                atr2.Value = s.bTriangleNetPoint.y.ToString(CultureInfo.InvariantCulture);
                atr3.Value = s.eTriangleNetPoint.x.ToString(CultureInfo.InvariantCulture);
                atr4.Value = s.eTriangleNetPoint.y.ToString(CultureInfo.InvariantCulture);
                // Attributes are appended in reverse, so the document lists them as Y2, X2, Y1,
                // X1.
                sNode.Attributes.Append(atr4);
                sNode.Attributes.Append(atr3);
                sNode.Attributes.Append(atr2);
                sNode.Attributes.Append(atr1);
                if (s is RSensor)
                {
                    // O stores the rotation direction as "1" or "0". A is written only when
                    // DetectAngle is positive, and unlike the coordinates it is formatted with the
                    // current culture.
                    atrRD.Value = ((RSensor)s).RotDirection ? "1" : "0";
                    sNode.Attributes.Append(atrRD);
                    if (((RSensor)s).DetectAngle > 0)
                    {
                        attrDA.Value = ((RSensor)s).DetectAngle.ToString();
                        sNode.Attributes.Append(attrDA);
                    }
                }
                    root.AppendChild(sNode);
            }
            attrDA = doc.CreateAttribute("raster");
            // scaleFactor and RowHeight also use current-culture formatting.
            attrDA.Value = Parameters.scaleFactor.ToString();
            sNode = doc.CreateElement("Raster");
            sNode.Attributes.Append(attrDA);
            root.AppendChild(sNode);
            attrDA = doc.CreateAttribute("height");
            attrDA.Value = Parameters.RowHeight.ToString();
            sNode = doc.CreateElement("RowHeight");
            sNode.Attributes.Append(attrDA);
            root.AppendChild(sNode);
            // Save replaces any existing file at path. If it throws, nothing is logged and the
            // exception reaches the caller instead of a false result.
            doc.Save(path);
            Program.cloud.WriteToLog("uspesne zapisane do suboru:"+path);
            return true;
        }


    }
}
