/*
 * Tests the geometric and combinatorial rules under the computation without showing the form:
 * event angle windows and merging, segment intersections, overlaps, faces of a planar graph,
 * rotation angles, cyclic sublists and splitting extra edges at crossings. Sensors take grid
 * points and store network points whose x is multiplied by myconst while y is kept, so expected
 * network points are written as x * c. Helpers build events and graph points that carry only an
 * angle or a position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Events;
using WindowsFormsApplication1.Graph;
using WindowsFormsApplication1.MyMath;
using WindowsFormsApplication1.Others;
using WindowsFormsApplication1.SNetwork;
using Xunit;

namespace SensorNetwork.Tests
{
    /// <summary>
    /// Pravidla, na ktorych stoji vypocet: udalosti, kroky, prieniky, prekrytia a oblasti.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Scale factor for x, used to turn expected grid x values into network coordinates.
        /// </summary>
        static readonly double c = Parameters.myconst;

        static Event E(double uhol, int typ)
        {
            // The point is set only so it is not null; these tests look at angle and type.
            return new Event(uhol, typ, new MyPoint(uhol, 0));
        }

        [Fact]
        public void SeparationsBetweenAnglesWrapAcrossZero()
        {
            List<Event> evs = new List<Event> { E(355, Event.SEPARATION), E(5, Event.SEPARATION), E(180, Event.SEPARATION), E(356, Event.MEET), E(10, Event.SEPARATION) };

            // Only SEPARATION events count. The window runs upward from the first angle to the
            // second, through 0, and includes its start but not its end, so 350 to 10 takes 355
            // and 5 but not 10. The result keeps list order rather than angular order, which is
            // why 180 comes before 10.
            Assert.Equal(new double[] { 355, 5 }, Event.getSepartionsBetweenAngles(350, 10, evs).Select(e => e.angle));
            Assert.Equal(new double[] { 180, 10 }, Event.getSepartionsBetweenAngles(10, 350, evs).Select(e => e.angle));
            // Equal bounds give an empty window, not the full circle, and a null list throws
            // Exception itself, not a subtype.
            Assert.Empty(Event.getSepartionsBetweenAngles(5, 5, evs));
            Assert.Throws<Exception>(() => Event.getSepartionsBetweenAngles(0, 10, null));
        }

        [Fact]
        public void EventAnglesCloserThanTheDeviationMakeOneStep()
        {
            List<Event> evs = new List<Event> { E(30, Event.MEET), E(30.001, Event.SEPARATION), E(60, Event.MEET), E(30.01, Event.MEET) };

            // Angles 0.001 apart merge into one step that keeps the first, while 30.01 stays apart
            // from 30; the result follows first occurrence and is not sorted.
            Assert.Equal(new double[] { 30, 60, 30.01 }, ConfigurationsCreate.getAnglesOfEvents(evs));
            // uhol udalosti sa drzi pod 360
            Assert.Equal(10, new Event(370, Event.MEET, new MyPoint(0, 0)).angle);
        }

        [Fact]
        public void SegmentsCrossSnapToTheirEndsAndOtherwiseMiss()
        {
            BSensor s1 = new BSensor(new MyPoint(0, 0), new MyPoint(4, 4));
            // The diagonals of the square from (0, 0) to (4, 4) cross at grid point (2, 2), which
            // is (2 * c, 2) in network coordinates.
            Assert.Equal(new MyPoint(2 * c, 2), IntersectionMath.intersectionBeamSensors(s1, new BSensor(new MyPoint(0, 4), new MyPoint(4, 0))));

            BSensor s2 = new BSensor(new MyPoint(0, 0), new MyPoint(4, 0));
            BSensor skoroKoniec = new BSensor(new MyPoint(2, -4), new MyPoint(2, 0.001));
            // An end lying 0.001 from the other segment counts as the crossing, and that end's own
            // MyPoint object is returned.
            Assert.Same(skoroKoniec.e, IntersectionMath.intersectionBeamSensors(s2, skoroKoniec));
            BSensor spolocnyBod = new BSensor(new MyPoint(4, 0), new MyPoint(6, 2));
            // Segments sharing an end return that end object of the first sensor.
            Assert.Same(s2.e, IntersectionMath.intersectionBeamSensors(s2, spolocnyBod));

            // Parallel segments give null, and so does a segment whose line meets s2's line only
            // left of s2's start.
            Assert.Null(IntersectionMath.intersectionBeamSensors(s2, new BSensor(new MyPoint(0, 1), new MyPoint(4, 1))));
            Assert.Null(IntersectionMath.intersectionBeamSensors(s2, new BSensor(new MyPoint(0, 1), new MyPoint(2, 3))));
            // IntersectionMath.Intersection pracuje so suradnicami siete
            Assert.Equal(new MyPoint(2 * c, 2), IntersectionMath.Intersection(s1.b, s1.e, new MyPoint(0, 4), new MyPoint(4 * c, 0)));
        }

        [Fact]
        public void OverlapsOfFixedAndRotatingPairs()
        {
            // Two collinear fixed sensors overlap on their common part, from grid x 2 to 4; a
            // fixed pair has no angle, given as -1, and lists two acters.
            Overlap pevne = OverlapMath.getOverlap(new BSensor(new MyPoint(0, 0), new MyPoint(4, 0)), new BSensor(new MyPoint(2, 0), new MyPoint(6, 0)))[0];
            Assert.Equal(new MyLineSegment(new MyPoint(2 * c, 0), new MyPoint(4 * c, 0)), pevne.ls);
            Assert.Equal(-1, pevne.angle);
            Assert.Equal(2, pevne.Acters.Count);
            // Parallel fixed sensors on different lines give null, not an empty array.
            Assert.Null(OverlapMath.getOverlap(new BSensor(new MyPoint(0, 0), new MyPoint(4, 0)), new BSensor(new MyPoint(0, 2), new MyPoint(4, 2))));

            // rotujuci so stredom na priamke pevneho ho prekryje od jeho konca po kruznicu
            BSensor bs = new BSensor(new MyPoint(0, 2), new MyPoint(8, 2));
            RSensor rs = new RSensor(new MyPoint(10, 2), new MyPoint(8, 4), false);
            // The rotating sensor is centred on the fixed one's line, beyond its end at grid x 8.
            // It turns 60 degrees until its arm lies along that line, covering the fixed sensor
            // from x 8 back to x 6 on the grid.
            Overlap[] ovs = OverlapMath.getOverlap(bs, rs);
            Assert.Single(ovs);
            Assert.True(Angles.sameAngles(60, ovs[0].angle), ovs[0].angle.ToString());
            Assert.Equal(new MyLineSegment(new MyPoint(8 * c, 2), new MyPoint(6 * c, 2)), ovs[0].ls);

            // dva rotujuce so spolocnym stredom a opacnym smerom sa prekryju dvakrat
            RSensor dole = new RSensor(new MyPoint(4, 2), new MyPoint(4, 4), false);
            RSensor hore = new RSensor(new MyPoint(4, 2), new MyPoint(4, 0), true);
            // With a shared centre and opposite directions, the arms coincide twice in a turn, at
            // 270 and 90 degrees, each overlap ending 2 network units right or left of the centre.
            // With the same direction the result is null.
            Overlap[] dva = OverlapMath.getOverlap(dole, hore);
            Assert.True(Angles.sameAngles(270, dva[0].angle) && Angles.sameAngles(90, dva[1].angle));
            Assert.Equal(new MyPoint(4 * c - 2, 2), dva[1].ls.e);
            Assert.Equal(new MyPoint(4 * c + 2, 2), dva[0].ls.e);
            Assert.Null(OverlapMath.getOverlap(dole, new RSensor(new MyPoint(4, 2), new MyPoint(4, 0), false)));
        }

        [Fact]
        public void FacesOfASquareWithADiagonalAndItsOuterArea()
        {
            // A square with one diagonal should give two triangles, both on the diagonal
            // sp[0]-sp[2], and one outer face with all four corners. findComponents runs before
            // the search, and all three faces end up in a single part.
            SPoint[] sp = { Bod(0, 0), Bod(2, 0), Bod(2, 2), Bod(0, 2) };
            Graph<SPoint> g = new Graph<SPoint>();
            g.addVertexList(sp.ToList());
            for (int i = 0; i < 4; i++)
                g.addEdge(sp[i], sp[(i + 1) % 4]);
            g.addEdge(sp[0], sp[2]);
            g.findComponents();

            List<SimpleArea> areas = AreasSearch.searchAreas(g);
            List<List<SimpleArea>> parts = ConfigurationParts.makeParts(areas, g);

            Assert.Equal(new[] { 3, 3, 4 }, areas.Select(a => a.V.Count).OrderBy(n => n));
            Assert.Equal(3, areas.Select(a => a.index).Distinct().Count());
            Assert.All(areas.Where(a => a.V.Count == 3), a => Assert.True(a.V.Contains(sp[0]) && a.V.Contains(sp[2])));
            Assert.Single(parts);
            Assert.True(areas.Single(a => a.V.Count == 4).outer);
            Assert.All(areas.Where(a => a.V.Count == 3), a => Assert.True(a.inner));
        }

        [Fact]
        public void RotatingSensorTurnsToAPointToTheVerticalAxisAndToAFixedSensorsEnd()
        {
            // oba senzory smeruju doprava (90 stupnov od zvislej osi)
            RSensor cw = new RSensor(new MyPoint(0, 4), new MyPoint(2, 4), false);
            RSensor ccw = new RSensor(new MyPoint(0, 4), new MyPoint(2, 4), true);
            MyPoint hore = new MyPoint(0, 0);
            // Both arms point right. To point at (0, 0), which lies above the centre on a downward
            // y axis, the clockwise sensor (RotDirection false) turns 270 degrees and the other
            // turns 90. Reaching the vertical axis gives the same angles, so the axis here is the
            // upward direction.
            Assert.True(Angles.sameAngles(270, Angles.AngleToReachPoint(cw, hore)));
            Assert.True(Angles.sameAngles(90, Angles.AngleToReachPoint(ccw, hore)));
            Assert.True(Angles.sameAngles(270, Angles.angleToReachVerticalAxis(cw)));
            Assert.True(Angles.sameAngles(90, Angles.angleToReachVerticalAxis(ccw)));
            // senzor smerujuci hore sa musi otocit cely kruh
            Assert.True(Angles.sameAngles(360, Angles.angleToReachVerticalAxis(new RSensor(new MyPoint(0, 4), new MyPoint(0, 2), false))));

            // koniec rotujuceho senzora dosiahne zaciatok pevneho, ktory pokracuje dalej od stredu
            RSensor rs = new RSensor(new MyPoint(0, 4), new MyPoint(0, 2), false);
            BSensor odStredu = new BSensor(new MyPoint(0, 6), new MyPoint(0, 10));
            // The arm of length 2 points up and reaches (0, 6) below the centre after 180 degrees.
            // The result is the fixed sensor's own end object at that distance: its start here,
            // and its end when the sensor runs toward the centre. A fixed sensor with no end at
            // the arm's length gives null.
            EndsMeeting em = EndsMeetingMath.GetEndsMeeting(rs, odStredu);
            Assert.Same(odStredu.b, em.mp);
            Assert.True(Angles.sameAngles(180, em.angle), em.angle.ToString());
            BSensor kStredu = new BSensor(new MyPoint(0, 10), new MyPoint(0, 6));
            Assert.Same(kStredu.e, EndsMeetingMath.GetEndsMeeting(rs, kStredu).mp);
            Assert.Null(EndsMeetingMath.GetEndsMeeting(rs, new BSensor(new MyPoint(0, 7), new MyPoint(0, 10))));
        }

        [Fact]
        public void SubCycleFindsWindowsThatEndAtTheLastElementOrWrap()
        {
            List<int> cyklus = new List<int> { 1, 2, 3, 4, 5, 6 };
            // A window matches when it is a run of consecutive items of the cycle, also across the
            // wrap from last to first and also read backwards; {6, 2} skips items and fails.
            Assert.True(MyList<int>.SubCycle(new List<int> { 5, 6 }, cyklus));
            Assert.True(MyList<int>.SubCycle(new List<int> { 6, 1, 2 }, cyklus));
            Assert.True(MyList<int>.SubCycle(new List<int> { 1, 6, 5 }, cyklus));
            Assert.False(MyList<int>.SubCycle(new List<int> { 6, 2 }, cyklus));
        }

        [Fact]
        public void ExtraEdgeCrossingTwoEdgesIsSplitAtEachCrossingAndADeletedVertexLeavesNoLinks()
        {
            SPoint a = Bod(0, 0), b = Bod(4, 0), c1 = Bod(1, -1), d1 = Bod(1, 1), c2 = Bod(3, -1), d2 = Bod(3, 1);
            Graph<SPoint> g = new Graph<SPoint>();
            g.addVertexList(new List<SPoint> { a, b, c1, d1, c2, d2 });
            g.addEdge(c1, d1);
            g.addEdge(c2, d2);
            // The extra edge a-b, with index 7, runs along y 0 and crosses the vertical edges at x
            // 1 and x 3.
            GraphOthers.addExtraEdge(a, b, 7, g);

            // The private static intersection step is called by reflection with the graph as its
            // only argument, so renaming it or changing its parameters breaks this lookup at run
            // time.
            typeof(GraphCreate).GetMethod("computeIntersectionsINGraph", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { g });

            // extra hrana a-b sa rozpadne na a-p1, p1-p2, p2-b a kazda si necha index 7
            Vertex<SPoint> va = g.GetVertexWithData(a), vb = g.GetVertexWithData(b);
            // The lookups pass freshly built SPoints at the crossings, so GetVertexWithData finds
            // vertices by position, not by object identity.
            Vertex<SPoint> p1 = g.GetVertexWithData(Bod(1, 0)), p2 = g.GetVertexWithData(Bod(3, 0));
            Assert.Equal(new[] { p1 }, g.extraNeighbours(va));
            Assert.Equal(new[] { p2 }, g.extraNeighbours(vb));
            Assert.Equal(new[] { va, p2 }, g.extraNeighbours(p1).OrderBy(v => v.Index));
            Assert.Equal(7, g.getIndexOfExtraEdge(p1, p2));
            // The two crossing vertices are listed as special vertices, p1 first.
            Assert.Equal(new[] { p1, p2 }, g.SpecialVertices);

            // Deleting a vertex removes it from its neighbours' extra edge lists, from their index
            // map keyed by vertex index, and from SpecialVertices.
            g.deleteVertex(p2.Index);
            Assert.DoesNotContain(p2, p1.ExtraEdges);
            Assert.False(p1.ExtraEdgeIndex.ContainsKey(p2.Index));
            Assert.DoesNotContain(p2, g.SpecialVertices);
        }

        static SPoint Bod(double x, double y)
        {
            // These graph points carry only a position; the other constructor arguments are null
            // or 0.
            return new SPoint(null, null, null, 0, new MyPoint(x, y));
        }
    }
}
