/*
 * Position tests against polygons given as SPoint lists, treated as closed. Inside uses even-odd
 * ray casting, and the border test checks distance to each edge within Parameters.pointDeviation.
 * The MyPoint overloads wrap the point in an SPoint built with null fields, 0 and that location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.SNetwork;

namespace WindowsFormsApplication1.MyMath
{
    class Possitions
    {
        //vrati isltu ak sa bod nachadza v mnohouhoniku zadanom zoznamom bodov
        internal static bool lieInPolygon(List<SPoint> Polygon, SPoint vyrastok)
        {
            //prevedenie z metody InsidePolygon(MyPoint[] polygon, int N, MyPoint p)
            int N = Polygon.Count;
            // The SPoint locations are copied into an array so the ray-casting routine can index
            // vertices.
            MyPoint[] polygon = new MyPoint[N];
            int i = 0;
            foreach(SPoint sp in Polygon)
           {
               polygon[i] = sp.Location;
               i++;
           }
            return InsidePolygon(polygon, N, vyrastok.Location);           
        }
    public static bool InsidePolygon(MyPoint[] polygon, int N, MyPoint p)
        {
            // A horizontal ray is cast to the right of p and its edge crossings are counted; an
            // odd count means inside. The y test is half-open (> min, <= max), so a vertex shared
            // by two edges is counted once. Horizontal edges are skipped. Example: square
            // (0,0),(2,0),(2,2),(0,2) with p=(1,1): only the edge at x=2 is counted, the count is
            // 1, so p is inside.
            int counter = 0;
            int i;
            double xinters;
            MyPoint p1, p2;

            p1 = polygon[0];
            for (i = 1; i <= N; i++)
            {
                p2 = polygon[i % N];
                if (p.y > Math.Min(p1.y, p2.y))
                {
                    if (p.y <= Math.Max(p1.y, p2.y))
                    {
                        if (p.x <= Math.Max(p1.x, p2.x))
                        {
                            if (p1.y != p2.y)
                            {
                                xinters =
                                  (p.y - p1.y) * (p2.x - p1.x) / (p2.y - p1.y) + p1.x;
                                // For a vertical edge xinters equals p1.x anyway. The earlier p.x
                                // <= max check has already placed p to its left, so the edge is
                                // counted.
                                if (p1.x == p2.x || p.x <= xinters)
                                    counter++;
                            }
                        }
                    }
                }
                p1 = p2;
            }

            // Points exactly on an edge may fall either way here, which is why lieOnBorder is a
            // separate check.
            if (counter % 2 == 0) return false;
            return true;
        }

        internal static bool lieOnBorder(List<SPoint> Out, SPoint sp)
        {
            for (int i = 0; i < Out.Count(); i++)
            {
                // Every edge is tested, including the closing edge from the last point back to the
                // first.
                if (lieOnLineSegment(Out.ElementAt(i), Out.ElementAt((i + 1) % Out.Count()), sp)) return true;
            }
            return false;
        }

        internal static bool lieOnLineSegment(SPoint x, SPoint y, SPoint sp)
        {
            if (Distances.distancePointLineSegment(x.Location, y.Location, sp.Location) < Parameters.pointDeviation) return true;
            return false;
        }

        internal static bool lieInPolygon(List<SPoint> Sublist, MyPoint middle)
        {
            return lieInPolygon(Sublist, new SPoint(null,null,null,0,middle));
        }

        internal static bool lieOnBorder(List<SPoint> Sublist, MyPoint middle)
        {
            return lieOnBorder(Sublist, new SPoint(null, null, null, 0, middle));
        }
    }
}
