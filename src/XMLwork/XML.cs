/*
 * Loads sensors and global settings from an XML file into a sensor network. BSensor and RSensor
 * elements give endpoint coordinates, and RSensor also has a direction attribute. Raster and
 * RowHeight elements overwrite static Parameters values. getSNetworkFromFile restarts sensor ids
 * at 0 before loading. A missing file returns false; a successful load resets the network's actual
 * state.
 */
using System;
using System.Globalization;
using System.Xml;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.XMLwork
{
    class XML
    {
        public static SNetwork.SNetwork getSNetworkFromFile(string filename)
        {
            SNetwork.SNetwork sn = new SNetwork.SNetwork();
            // Gives the new network's sensors ids from 0 in file order, with all BSensors before
            // all RSensors.
            Sensor.maxid = 0;
            addSensorsFromFile(sn, filename);
            
            return sn;
        }

        public static bool addSensorsFromFile(SNetwork.SNetwork sn, string filename)
        {
            sn.changed = true;//necrtko :]
            string path;
            // An empty name falls back to a path relative to the working directory.
            if (filename.CompareTo("") == 0)
            {
                //toto je pohodlie
                path = System.IO.Path.Combine(Environment.CurrentDirectory, @"..\..\SensorNetwork\SNetwork.xml");
            }
            else
                path = filename;
            try
            {
                XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched.
                doc.XmlResolver = null;
                
                doc.Load(path);
                XmlNodeList nodeListB = doc.SelectNodes("//BSensor");
                foreach (XmlNode node in nodeListB)
                {
                    double x1, x2, y1, y2;
                    // The file always uses a decimal point, whatever the system's culture.
                    x1 = Double.Parse(node.Attributes["X1"].Value, CultureInfo.InvariantCulture);
                    x2 = Double.Parse(node.Attributes["X2"].Value, CultureInfo.InvariantCulture);
                    y1 = Double.Parse(node.Attributes["Y1"].Value, CultureInfo.InvariantCulture);
                    y2 = Double.Parse(node.Attributes["Y2"].Value, CultureInfo.InvariantCulture);
                    
                    Sensor s = new BSensor(x1, y1, x2, y2);
                    sn.AddSensor(s);
                }
                XmlNodeList nodeListR = doc.SelectNodes("//RSensor");
                foreach (XmlNode node in nodeListR)
                {
                    double x1, x2, y1, y2;
                    bool direction;
                    
                    x1 = Double.Parse(node.Attributes["X1"].Value, CultureInfo.InvariantCulture);
                    x2 = Double.Parse(node.Attributes["X2"].Value, CultureInfo.InvariantCulture);
                    y1 = Double.Parse(node.Attributes["Y1"].Value, CultureInfo.InvariantCulture);
                    y2 = Double.Parse(node.Attributes["Y2"].Value, CultureInfo.InvariantCulture);
                    // Only the exact text "1" gives true; any other value gives false.
                    direction = node.Attributes["O"].Value == "1";
                    Sensor s = new RSensor(x1, y1, x2, y2, direction);
                    sn.AddSensor(s);
                }

                XmlNodeList nodeList = doc.SelectNodes("//Raster");
                foreach (XmlNode node in nodeList)
                {
                    // With several Raster elements, the last one read sets the value.
                    Parameters.scaleFactor = int.Parse(node.Attributes["raster"].Value);
                }

                XmlNodeList rowHeight = doc.SelectNodes("//RowHeight");
                foreach (XmlNode node in rowHeight)
                {
                    Parameters.RowHeight = int.Parse(node.Attributes["height"].Value);
                }
                
            }catch(System.IO.FileNotFoundException ex){
                
                // Only a missing file is caught, and other load or parse errors propagate. In that
                // case changed stays true, but resetActualNetwork is not called.
                Console.WriteLine(ex);
                return false;
            }
            
            Console.WriteLine("uspesne precitany subor xml:"+path);
            sn.resetActualNetwork();
            return true;
        }
    }
}
