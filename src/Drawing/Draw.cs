/*
 * Renders a sensor network into an off-screen bitmap and copies it to a WinForms panel. makeMesh
 * clears the back buffer and lays down a cached triangular grid. DrawSensorsOfNetwork then adds
 * overlaps, sensors, intersections and the configurations matching the network's current angle,
 * copies the buffer to the panel, and paints the colour palette straight onto the panel. World
 * coordinates become pixels by multiplying by RowHeight * scaleFactor and subtracting the
 * posunX/posunY offset. The helper draw methods share one coloredPen field and the x1..y2 scratch
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.Main;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.SNetwork;
using WindowsFormsApplication1.XMLwork;
using Configuration = WindowsFormsApplication1.SNetwork.Configuration;

namespace WindowsFormsApplication1.Drawing
{
    public class Draw
    {
        Panel paintPanel;
        private Bitmap backBuffer;
        public Bitmap TriangleNet;
        /// <summary>
        /// Palette shared by DrawPalete and drawSimpleArea; an area's colour is picked by index
        /// modulo its 21 entries, so swatch i on screen matches areas whose actualIndex % 21 == i.
        /// </summary>
        private static Color[] Colors = { Color.Fuchsia, Color.Aqua, Color.Yellow, Color.Purple, Color.Teal, Color.Olive, Color.Silver, Color.Blue, Color.Lime, Color.RosyBrown, Color.Navy, Color.Green, Color.Maroon, Color.Black, Color.Tomato, Color.Orange, Color.DarkGoldenrod, Color.YellowGreen, Color.Crimson, Color.LightSteelBlue, Color.BlueViolet };

        private Pen coloredPen;
        private int x1, y1, x2, y2;
        /// <summary>
        /// Accumulated pixel offset subtracted from every scaled world coordinate in the sensor,
        /// overlap, intersection and arrow drawing.
        /// </summary>
        public int posunX, posunY;
        private bool posun;
        /// <summary>
        /// Pending offset set by the six-argument DrawSensorsOfNetwork and folded into
        /// posunX/posunY on the next draw that allows shifting.
        /// </summary>
        private int actualposunX, actualposunY;
        /// <summary>
        /// When set, DrawGraph and drawSimpleArea also apply posunX/posunY; otherwise graphs and
        /// areas stay at unshifted positions.
        /// </summary>
        public bool posunGrafu;
        private bool drawEdges = true;
        public bool writeGraph = true;
        public bool HideSN;

        public Draw(Panel panel1)
        {
            paintPanel = panel1;
        }

        /// <summary>
        /// Paints onto the panel, not into the back buffer, so the palette sits on top of the image
        /// DrawBitmapToPanel just copied. Each colour is a 20-pixel-wide pen stroked 20 pixels
        /// down, giving adjacent squares: colour 0 covers x 20..40, colour 1 covers x 40..60, all
        /// between y 700 and 720.
        /// </summary>
        public void DrawPalete()
        {
            Graphics gr = paintPanel.CreateGraphics();

            for (int i = 0; i < Colors.Length; i++)
            {
                coloredPen = new Pen(Colors[i], 20);
                x1 = i * 20 + 30;
                y1 = 700;
                x2 = i * 20 + 30;
                y2 = 720;
                gr.DrawLine(coloredPen, x1, y1, x2, y2);
                coloredPen.Dispose();
            }

            gr.Dispose();
        }

        /// <summary>
        /// Requires backBuffer to have been created by makeMesh first. Anything drawn directly on
        /// the panel since the last copy is painted over.
        /// </summary>
        public void DrawBitmapToPanel()
        {
            Graphics gr = paintPanel.CreateGraphics();

            gr.DrawImage(backBuffer, 0, 0);

            gr.Dispose();
        }

        /// <summary>
        /// Stores the requested offset as pending; the four-argument overload adds it to
        /// posunX/posunY only when posun is true.
        /// </summary>
        public void DrawSensorsOfNetwork(SNetwork.SNetwork sn, bool inters, bool posun, int posunX, int posunY, bool arrows)
        {
            this.posun = posun;
            actualposunX = posunX;
            actualposunY = posunY;
            DrawSensorsOfNetwork(sn, inters, posun, arrows);
        }

        bool drawAddConf = true;
        /// <summary>
        /// Draw Sensornetwork to panel and scale it.
        /// </summary>
        /// <param name="posunn">decides if picture can repair positions of sensors</param>
        /// <param name="inters">decides if intersections will be drawn</param>
        public void DrawSensorsOfNetwork(SNetwork.SNetwork sn, bool inters, bool posunn, bool arrows)
        {
            // Folding the pending offset in and then zeroing it makes a drag count once. For
            // example, posunX 10 with pending 5 becomes 15, and a later redraw stays at 15.
            // Without shifting, the view snaps back to offset 0.
            if (posunn)
            {
                posunX += actualposunX;
                posunY += actualposunY;
                actualposunX = 0;
                actualposunY = 0;
            }
            else
            {
                posunX = 0;
                posunY = 0;
            }

            // Scale from world units to pixels. With RowHeight 20 and scaleFactor 1.5, a point at
            // x = 3 lands at 90 - posunX.
            double m = Parameters.RowHeight * Parameters.scaleFactor;

            // Resets the back buffer to background plus grid, so each call starts from a fresh
            // image.
            makeMesh();

            Graphics gr = Graphics.FromImage(backBuffer);

            if (!HideSN)
            {

                // Overlaps go down first and intersections last, so the thick overlap strokes lie
                // under the sensors and the intersection dots sit on top.
                if (inters)
                {
                    DrawOverlaps(sn, gr, m);
                }


                foreach (Sensor s in sn.Sensors)
                {
                    DrawSensorInGraphics(s, gr, m);
                }

                if (inters)
                {
                    DrawIntersections(sn, gr, m);
                }
            }

            // Configuration layers are drawn even when HideSN hides the sensors. drawNextEqOfSPs
            // itself skips only the arrows in that case.
            DrawConf(sn, m, gr);

            if (drawAddConf)
            {
                DrawAddConf(sn, m, gr);
            }
            DrawBitmapToPanel();

            gr.Dispose();

            DrawPalete();
        }

        /// <summary>
        /// Draws each stored configuration whose angle lies within 0.5 of actualAngle + Period *
        /// 360, paired with its successor. The successor index wraps, so with 3 configurations, i =
        /// 2 pairs with index 0. With fewer than two configurations nothing is drawn.
        /// </summary>
        private void DrawConf(SNetwork.SNetwork sn, double m, Graphics gr)
        {
            List<Configuration> Configs = MainClass.Configurations;

            Configuration actConfiguration, nectConfiguration;

            if (Configs != null && Configs.Count > 1)
            {
                for (int i = 0; i < Configs.Count; i++)
                {
                    actConfiguration = Configs.ElementAt(i);

                    nectConfiguration = Configs.ElementAt((i + 1) % Configs.Count);

                    if (Math.Abs(actConfiguration.angle - (sn.actualAngle + (sn.Period * 360))) < 0.5)
                    {
                        drawNextEqOfSPs(actConfiguration, nectConfiguration, gr);
                    }
                }
            }
        }

        /// <summary>
        /// Additional configurations are paired with main configurations in blocks of three.
        /// Integer division maps i = 0..2 to main index 1, i = 3..5 to index 2, and so on, wrapping
        /// modulo the main count.
        /// </summary>
        private void DrawAddConf(SNetwork.SNetwork sn, double m, Graphics gr)
        {
            List<Configuration> ConfigsAdd = MainClass.AdditionalConfigs;

            Configuration actConfiguration, nectConfiguration;

            if (ConfigsAdd != null && ConfigsAdd.Count > 1)
            {
                int mod = MainClass.Configurations.Count;
                for (int i = 0; i < ConfigsAdd.Count; i++)
                {
                    actConfiguration = ConfigsAdd.ElementAt(i);

                    nectConfiguration = MainClass.Configurations.ElementAt((i / 3 + 1) % mod);

                    if (Math.Abs(actConfiguration.angle - (sn.actualAngle + (sn.Period * 360))) < 0.5)
                    {
                        drawNextEqOfSPs(actConfiguration, nectConfiguration, gr);
                    }
                }
            }
        }

        /// <summary>
        /// Static and dynamic intersections are marked the same way: a 4-pixel circle with a
        /// 3-pixel black pen at the shifted, scaled point.
        /// </summary>
        private void DrawIntersections(SNetwork.SNetwork sn, Graphics gr, double m)
        {
            int inX, inY;

            //staticke prusecky
            foreach (Intersection i in sn.IntersectionsStatic)
            {
                inX = (int)(i.mp.x * m) - posunX;
                inY = (int)(i.mp.y * m) - posunY;
                coloredPen = new Pen(Color.Black, 3);
                gr.DrawEllipse(coloredPen, inX - 2, inY - 2, 4, 4);
                coloredPen.Dispose();
            }



            //dynamicke prusecky

            int inX2, inY2;

            foreach (Intersection i in sn.IntersectionsDynamic)
            {
                inX2 = (int)(i.mp.x * m) - posunX;
                inY2 = (int)(i.mp.y * m) - posunY;
                coloredPen = new Pen(Color.Black, 3);
                gr.DrawEllipse(coloredPen, inX2 - 2, inY2 - 2, 4, 4);
                coloredPen.Dispose();
            }
        }

        /// <summary>
        /// Draws a single sensor straight onto the panel rather than into the back buffer, so it
        /// disappears at the next DrawBitmapToPanel.
        /// </summary>
        public void DrawSensor(Sensor s)
        {
            double m = Parameters.RowHeight * Parameters.scaleFactor;

            Graphics gr = paintPanel.CreateGraphics();

            DrawSensorInGraphics(s, gr, m);
            gr.Dispose();
        }

        /// <summary>
        /// Switches antialiasing on for the whole shared Graphics, so sensors and intersections
        /// drawn afterwards in the same pass are smoothed too.
        /// </summary>
        private void DrawOverlaps(SNetwork.SNetwork sn, Graphics gr, double m)
        {
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            coloredPen = new Pen(Color.Black, 8);

            foreach (Events.Overlap o in sn.getActualOverlaps())
            {
                x1 = (int)(o.ls.b.x * m) - posunX;
                y1 = (int)(o.ls.b.y * m) - posunY;
                x2 = (int)(o.ls.e.x * m) - posunX;
                y2 = (int)(o.ls.e.y * m) - posunY;
                gr.DrawLine(coloredPen, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Debug-style marker drawn directly on the panel, ignoring posunX/posunY, and overwritten
        /// by the next buffer copy.
        /// </summary>
        public void DrawPoint(MyMath.MyPoint p)
        {
            double m = Parameters.RowHeight * Parameters.scaleFactor;

            x1 = (int)(p.x * m); y1 = (int)(p.y * m);
            Graphics gr = paintPanel.CreateGraphics();
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            coloredPen = new Pen(Color.Black, 3);
            gr.DrawEllipse(coloredPen, x1 - 2, y1 - 2, 4, 4);
            gr.Dispose();
        }

        /// <summary>
        /// Like DrawPoint, this draws unshifted and straight onto the panel, so it is transient.
        /// </summary>
        public void DrawMyLS(MyMath.MyLineSegment ls)
        {
            double m = Parameters.RowHeight * Parameters.scaleFactor;

            Graphics gr = paintPanel.CreateGraphics();
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            x1 = (int)(ls.b.x * m);
            y1 = (int)(ls.b.y * m);
            x2 = (int)(ls.e.x * m);
            y2 = (int)(ls.e.y * m);

            coloredPen = new Pen(Color.Black, 4);
            gr.DrawLine(coloredPen, x1, y1, x2, y2);
            gr.Dispose();
        }

        /// <summary>
        /// Draws onto the panel without clearing, on top of whatever is already shown.
        /// </summary>
        public void DrawGraph(Graph.Graph<SPoint> graph)
        {
            Graphics gr = paintPanel.CreateGraphics();
            DrawGraph(graph, gr);
            gr.Dispose();
        }


        private void DrawSensorInGraphics(Sensor s, Graphics gr, double m)
        {
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            // Endpoints are converted through ToPoint with the current offset rather than the
            // explicit scaling used elsewhere in this class.
            Point p1 = s.b.ToPoint(posunX, posunY);
            Point p2 = s.e.ToPoint(posunX, posunY);

            // Only BSensor (blue) and RSensor (red) are drawn; an RSensor also gets a green dot at
            // its beginning and a yellow dot at its end. A sensor of neither type leaves no mark.
            if (s is BSensor)
            {
                coloredPen = new Pen(Color.Blue, 3);
                gr.DrawLine(coloredPen, p1.X, p1.Y, p2.X, p2.Y);
            }
            if (s is RSensor)
            {
                coloredPen = new Pen(Color.Red, 3);
                gr.DrawLine(coloredPen, p1.X, p1.Y, p2.X, p2.Y);

                coloredPen = new Pen(Color.Green, 3);
                gr.DrawEllipse(coloredPen, p1.X - 2, p1.Y - 2, 4, 4);

                coloredPen = new Pen(Color.Yellow, 3);
                gr.DrawEllipse(coloredPen, p2.X - 2, p2.Y - 2, 4, 4);
            }
        }

        /// <summary>
        /// The back buffer is created once at the panel's client size and then reused. The grid
        /// bitmap is rebuilt only on first use or when Parameters.RowHeightChanged is set;
        /// otherwise the cached grid is copied in after clearing. The flag is not reset here.
        /// </summary>
        public void makeMesh()
        {
            if (backBuffer == null)
            {

                backBuffer = new Bitmap(paintPanel.ClientSize.Width, paintPanel.ClientSize.Height);

            }
            Graphics panelGraphks = Graphics.FromImage(backBuffer);

            if (TriangleNet == null || Parameters.RowHeightChanged)
            {
                int pw = paintPanel.Size.Width;
                int ph = paintPanel.Size.Height;

                panelGraphks.Clear(Color.FromArgb(240, 240, 240));

                if (TriangleNet != null)
                    TriangleNet.Dispose();
                TriangleNet = new Bitmap(pw, ph);

                Graphics gr = Graphics.FromImage(TriangleNet);

                gr.SmoothingMode = SmoothingMode.AntiAlias;

                drawTraingleNetInGraphic(gr, pw, ph);
                gr.Dispose();

                panelGraphks.DrawImage(TriangleNet, 0, 0);
            }
            else
            {
                panelGraphks.Clear(Color.FromArgb(240, 240, 240));


                panelGraphks.DrawImage(TriangleNet, 0, 0);
            }
            panelGraphks.Dispose();
        }


        /// <summary>
        /// Rows are RowHeight pixels tall, and a = RowHeight * myconst is the horizontal step. Each
        /// row draws triangles with their apex on the row's top edge and base on its bottom edge.
        /// Rows alternate j between -1 and -2, so their apexes fall at 0, 2a, 4a… and then -a, a,
        /// 3a…, interleaving neighbouring rows.
        /// </summary>
        private void drawTraingleNetInGraphic(Graphics gr, int pw, int ph)
        {
            Pen sitPen = new Pen(Color.Gray, 1);
            Font font = new Font("Arial", 7);

            int beg = Parameters.RowHeight;
            double myConst = Parameters.myconst;

            double a = beg * myConst;

            int i = 0;
            bool up = false;

            while (i <= ph)
            {
                double j;

                up = !up;
                if (up)
                {
                    j = -1;
                }
                else
                {
                    j = -2;
                }
                int k = 0;
                // Row numbers are written at the left margin, one per grid row (0, 1, 2…).
                gr.DrawString((i / beg).ToString(), font, Brushes.Gray, new PointF(0, i + 2));
                while (a * k <= pw - a)
                {
                    // Column numbers are written only while i <= RowHeight - 2, which in practice
                    // is just the top row.
                    if (i <= beg - 2)
                    {
                        gr.DrawString((k - 1).ToString(), font, Brushes.Gray, new PointF((int)((k + j) * a - 6), i + 2));
                    }

                    k++;
                    if (i <= beg - 2)
                    {
                        gr.DrawString((k - 1).ToString(), font, Brushes.Gray, new PointF((int)((k + j) * a - 6), i + 2));
                    }
                    // These three strokes make one triangle: both slanted sides from the apex at
                    // (k + j) * a, then the base between its two lower corners.
                    gr.DrawLine(sitPen, (int)((k + j) * a), i, (int)((k + j + 1) * a), i + beg);
                    gr.DrawLine(sitPen, (int)((k + j) * a), i, (int)((k + j - 1) * a), i + beg);
                    gr.DrawLine(sitPen, (int)((k + j + 1) * a), i + beg, (int)((k + j - 1) * a), i + beg);
                    k++;
                }
                // On top-aligned rows after the first, one more slanted stroke joins the last apex
                // to the row above, closing the right edge.
                if (up && i > beg)
                {
                    gr.DrawLine(sitPen, (int)((k + j - 1) * a), i, (int)((k + j) * a), i - beg);
                }
                i += beg;


            }
            font.Dispose();
            sitPen.Dispose();
        }

        /// <summary>
        /// Draws one configuration's layer. Special areas are used instead of regular areas when
        /// present. Magenta dotted arrows run from each significant point to its equivalents at the
        /// next configuration's angle. The graph drawn is the special graph if set, otherwise the
        /// induced one. When writeGraph is set, the chosen graph and its areas are logged through
        /// Program.cloud.
        /// </summary>
        internal void drawNextEqOfSPs(Configuration conf, Configuration nextconf, Graphics gr)
        {
            double Angle = nextconf.angle;
            if (conf.SpecialSAreas != null)
            {
                foreach (SimpleArea SArea in conf.SpecialSAreas)
                {
                    drawSimpleArea(SArea, gr);
                }
            }
            else if (conf.SAreas != null)
            {
                foreach (SimpleArea SArea in conf.SAreas)
                {
                    drawSimpleArea(SArea, gr);
                }
            }

            if (!HideSN)
            {

                foreach (SPoint sp in conf.SPs)
                {
                    double m1 = Parameters.RowHeight * Parameters.scaleFactor;
                    gr.SmoothingMode = SmoothingMode.AntiAlias;

                    coloredPen = new Pen(Color.Magenta, 4);
                    coloredPen.DashStyle = DashStyle.Dot;
                    coloredPen.EndCap = LineCap.ArrowAnchor;

                    foreach (SPoint sp2 in sp.getEqSPsWithAngle(Angle))
                    {
                        // Skips pairs at the same location, which would otherwise produce
                        // zero-length arrows.
                        if (!sp.Location.Equals(sp2.Location))
                        {
                            x1 = (int)(sp.Location.x * m1) - posunX;
                            y1 = (int)(sp.Location.y * m1) - posunY;
                            x2 = (int)(sp2.Location.x * m1) - posunX;
                            y2 = (int)(sp2.Location.y * m1) - posunY;
                            gr.DrawLine(coloredPen, x1, y1, x2, y2);
                        }
                    }
                    coloredPen.Dispose();
                }
            }

            if (conf.SpecialGraph != null)
            {
                DrawGraph(conf.SpecialGraph, gr);
            }
            else
            {
                DrawGraph(conf.InductedGraph, gr);
            }

            if (writeGraph)
            {
                if (conf.SpecialGraph != null)
                {
                    Program.cloud.WriteToLog(conf.SpecialGraph.ToString());
                    Program.cloud.WriteToLog(conf.SpecialSAreasToString());
                }
                else
                {
                    Program.cloud.WriteToLog(conf.InductedGraph.ToString());
                    Program.cloud.WriteToLog(conf.SAreasToString());
                }
            }
        }

        /// <summary>
        /// Labels each vertex with its index, in red for vertices added at event locations and
        /// black otherwise. When drawEdges is set, it draws green edges to neighbours and brown
        /// edges to extra neighbours. Edges are listed per vertex, so an edge reachable from both
        /// ends is stroked twice.
        /// </summary>
        private void DrawGraph(Graph.Graph<SPoint> graph, Graphics gr)
        {
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            double m = Parameters.RowHeight * Parameters.scaleFactor;

            int x, y;

            int posunXgrafu = 0;
            int posunYgrafu = 0;

            // Negating the offset makes graphs shift the same way as sensors, whose pixel
            // positions are scaled coordinate minus posunX/posunY.
            if (posunGrafu)
            {
                posunXgrafu = -posunX;
                posunYgrafu = -posunY;
            }

            Font font = new Font("Tahoma", 15);
            foreach (var v1 in graph.Vertices)
            {
                x1 = (int)(v1.Data.Location.x * m) + posunXgrafu;
                y1 = (int)(v1.Data.Location.y * m) + posunYgrafu;

                if (v1.Data.AddedAsEventLocation)
                {
                    gr.DrawString(v1.Index.ToString(), font, Brushes.Red, new PointF(x1, y1));
                }
                else
                {
                    gr.DrawString(v1.Index.ToString(), font, Brushes.Black, new PointF(x1, y1));
                }

                if (drawEdges)
                {
                    foreach (var v2 in graph.neighbours(v1))
                    {
                        coloredPen = new Pen(Color.Green, 1);
                        x = (int)(v2.Data.Location.x * m) + posunXgrafu;
                        y = (int)(v2.Data.Location.y * m) + posunYgrafu;
                        gr.DrawLine(coloredPen, x1, y1, x, y);
                    }

                    foreach (var v2 in graph.extraNeighbours(v1))
                    {
                        coloredPen = new Pen(Color.Brown, 1);
                        x = (int)(v2.Data.Location.x * m) + posunXgrafu;
                        y = (int)(v2.Data.Location.y * m) + posunYgrafu;
                        gr.DrawLine(coloredPen, x1, y1, x, y);
                    }
                }


            }
            font.Dispose();
        }

        /// <summary>
        /// Polygon vertices go through ToPoint with the offset, and only when posunGrafu is set.
        /// </summary>
        private void drawSimpleArea(SimpleArea SArea, Graphics gr)
        {
            SolidBrush brush = new SolidBrush(Color.Blue);

            Point[] pm = new Point[SArea.Polygon.Count];
            int poi = 0;
            int posunXgrafu = 0;
            int posunYgrafu = 0;
            if (posunGrafu)
            {
                posunXgrafu = posunX;
                posunYgrafu = posunY;
            }
            foreach (var sp in SArea.Polygon)
            {
                pm[poi] = sp.Location.ToPoint(posunXgrafu, posunYgrafu);
                poi++;
            }

            Color col;
            // For example, actualIndex 23 gives 23 % 21 = 2, so the area is filled Yellow.
            col = Colors[SArea.actualIndex % Colors.Length];
            int red = col.R;
            int green = col.G;
            int blue = col.B;
            brush.Color = col;
            if (SArea.clear)
            {
                brush.Color = Color.White;
            }
            // This check runs after the clear check, so a non-inner area gets the palette colour
            // with alpha 0 and its fill paints nothing visible, even if it is marked clear.
            if (!SArea.inner)
            {
                brush.Color = Color.FromArgb(0, red, green, blue);
            }
            // A fill needs at least three vertices, so degenerate areas of zero to two points are
            // skipped.
            if (pm.Length > 2)
            {
                gr.FillPolygon(brush, pm);
            }
            brush.Dispose();


        }
    }

}
