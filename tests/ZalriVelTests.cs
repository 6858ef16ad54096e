/*
 * Tests the gate library through its public types: the factory, the GraphInteract mouse and
 * keyboard state machine with its observer notifications, hit testing and selection, drawing
 * checked by reading pixels, polygon comparison, coordinate transforms, point-in-polygon,
 * hinged-gate interpolation and GraphInfo labels. Interaction and drawing tests draw into a
 * 200-wide in-memory Bitmap through a Graphics, so painted pixels can be read back. The nested
 * Listener is attached with Attach and keeps the notifications in arrival order. The tests can
 * then check both which events fired and their order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORLAFEN_Patterns.Observer;
using ZalriVel;
using Xunit;

namespace Tests
{
    public class ZalriVelTests
    {
        /// <summary>
        /// Records every notification it receives in Got, cast to GraphNotify, so Got[i] is the
        /// (i+1)th event sent to this observer.
        /// </summary>
        class Listener : IObserver
        {
            public List<GraphNotify> Got = new List<GraphNotify>();
            public void Update(object subject, int nMsgNotify, object parameter) { Got.Add((GraphNotify)nMsgNotify); }
        }

        /// <summary>
        /// A single left click (click count 1, wheel delta 0) at (x, y); the polygon test builds
        /// click count 2 by hand for a double click.
        /// </summary>
        static MouseEventArgs Left(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

        /// <summary>
        /// Simulates a full rectangle drag: set the tool type, press at the start, one move to the
        /// midpoint, release at the end. It returns the last entry of GraphList, so callers assume
        /// the drag appended exactly one gate; for example 20,30 to 80,90 yields bounds (20, 30,
        /// 60, 60).
        /// </summary>
        static IGraph DragRectangle(GraphInteract interact, Graphics g, int x0, int y0, int x1, int y1)
        {
            interact.Type = GraphType.Rectangle;
            interact.OnMouseDown(g, Left(x0, y0));
            // The move passes a 200x200 screen rectangle, matching the size of the bitmaps the
            // callers draw on.
            interact.OnMouseMove(g, Left((x0 + x1) / 2, (y0 + y1) / 2), new Rectangle(0, 0, 200, 200));
            interact.OnMouseUp(g, Left(x1, y1));
            return interact.GraphList[interact.GraphList.Count - 1];
        }

        [Fact]
        public void Factory_CreatesEachGateType()
        {
            // Every listed type must build a graph whose GraphInfo reports that same type, while
            // GraphType.Null yields null.
            foreach (GraphType type in new[] { GraphType.Rectangle, GraphType.LassoTool, GraphType.Polygon, GraphType.Quadrant,
                GraphType.Hinged, GraphType.LineSegment, GraphType.Vertical, GraphType.Rectangle_ZoomIn, GraphType.LineSegment_ZoomIn,
                GraphType.Quadrant_Threshold_And, GraphType.Quadrant_Threshold_Or, GraphType.Vertical_Threshold, GraphType.Horizontal_Threshold,
                GraphType.Quadrant_Threshold_AAndM, GraphType.Quadrant_Threshold_AOrM, GraphType.Quadrant_Threshold_MAndA,
                GraphType.Quadrant_Threshold_MOrA, GraphType.Arrow, GraphType.AutoLineSegment, GraphType.AutoPolygon })
            {
                IGraph graph = GraphFactory.CreateInstance(type);
                Assert.Equal(type, graph.GraphInfo.Type);
            }
            Assert.Null(GraphFactory.CreateInstance(GraphType.Null));
        }

        [Fact]
        public void Interact_DrawsRectangleByDragAndNudgesItWithKeys()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                GraphInteract interact = new GraphInteract();
                Listener listener = new Listener();
                interact.Attach(listener);
                Rectangle screen = new Rectangle(0, 0, 200, 200);

                // A finished drag appends one gate, resets the tool Type to Null and sends exactly
                // one notification, UserGraphEnd.
                IGraph rect = DragRectangle(interact, g, 20, 30, 80, 90);
                Assert.Equal(GraphType.Null, interact.Type);
                Assert.Equal(GraphNotify.UserGraphEnd, Assert.Single(listener.Got));
                Assert.Single(interact.GraphList);
                Assert.Equal(new RectangleF(20, 30, 60, 60), rect.CalculateMinBoundRect());

                interact.SetGraphSelected(rect);
                // One Right key down/up pair on the selected gate shifts it 8 units in X (left
                // edge 20 to 28, size kept) and sends GraphModified as the second notification.
                interact.OnKeyDown(g, new KeyEventArgs(Keys.Right), screen);
                interact.OnKeyUp(g, new KeyEventArgs(Keys.Right));
                Assert.Equal(new RectangleF(28, 30, 60, 60), rect.CalculateMinBoundRect());
                Assert.Equal(GraphNotify.GraphModified, listener.Got[1]);

                // Delete removes the selected gate from GraphList and sends GraphDeleted as the
                // third notification.
                interact.OnKeyDown(g, new KeyEventArgs(Keys.Delete), screen);
                Assert.Empty(interact.GraphList);
                Assert.Equal(GraphNotify.GraphDeleted, listener.Got[2]);
            }
        }

        [Fact]
        public void Interact_ArrowKeyWhileDrawingAPolygonKeepsDrawing()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                GraphInteract interact = new GraphInteract();
                Rectangle screen = new Rectangle(0, 0, 200, 200);
                // Each single click adds a vertex at (20,20), (100,20) and (100,100); an arrow key
                // pressed mid-drawing must leave the tool in Polygon mode instead of ending the
                // gate.
                interact.Type = GraphType.Polygon;
                foreach (Point p in new[] { new Point(20, 20), new Point(100, 20), new Point(100, 100) })
                {
                    interact.OnMouseDown(g, Left(p.X, p.Y));
                    interact.OnMouseUp(g, Left(p.X, p.Y));
                }
                interact.OnKeyDown(g, new KeyEventArgs(Keys.Right), screen);
                interact.OnKeyUp(g, new KeyEventArgs(Keys.Right));
                Assert.Equal(GraphType.Polygon, interact.Type);

                interact.OnMouseDown(g, Left(20, 100));
                interact.OnMouseUp(g, Left(20, 100));
                // A click with click count 2 at the fourth vertex (20,100) finishes the polygon,
                // so the list then holds one polygon spanning the 20..100 square with (60,60)
                // inside.
                interact.OnMouseDown(g, new MouseEventArgs(MouseButtons.Left, 2, 20, 100, 0));
                interact.OnMouseUp(g, new MouseEventArgs(MouseButtons.Left, 2, 20, 100, 0));
                IGraph polygon = Assert.Single(interact.GraphList);
                Assert.Equal(GraphType.Polygon, polygon.GraphInfo.Type);
                Assert.True(polygon.IsPointInGraph(new Point(60, 60)));
            }
        }

        [Fact]
        public void Interact_HitTestsAndSelectsByClick()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                GraphInteract interact = new GraphInteract();
                IGraph rect = DragRectangle(interact, g, 20, 20, 100, 100);

                // SearchGraphNear matches near the outline: (60,23) is 3 units below the top edge
                // y = 20. It does not match the centre (50,50), which only SearchGraphIn finds,
                // and SearchGraphIn misses (150,150) outside.
                Assert.True(rect.IsPointInGraph(new Point(50, 50)));
                Assert.False(rect.IsPointInGraph(new Point(150, 50)));
                Assert.Same(rect, interact.SearchGraphNear(new Point(60, 23)));
                Assert.Null(interact.SearchGraphNear(new Point(50, 50)));
                Assert.Same(rect, interact.SearchGraphIn(new Point(50, 50)));
                Assert.Null(interact.SearchGraphIn(new Point(150, 150)));

                // A click inside the gate selects it and sets its Select flag; a later click on
                // empty space at (180,180) clears both.
                interact.OnMouseDown(g, Left(50, 50));
                interact.OnMouseUp(g, Left(50, 50));
                Assert.Same(rect, interact.GetGraphSelected());
                Assert.True(rect.Select);

                interact.OnMouseDown(g, Left(180, 180));
                interact.OnMouseUp(g, Left(180, 180));
                Assert.Null(interact.GetGraphSelected());
                Assert.False(rect.Select);
            }
        }

        [Fact]
        public void Draw_PaintsTheGateOutline()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                GraphInteract interact = new GraphInteract();
                DragRectangle(interact, g, 20, 20, 100, 100);
                // The rectangle is drawn as an outline only: the pixel on the top edge at (60,20)
                // changes, while the interior pixel (60,60) stays white.
                interact.Draw(g);
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(60, 20).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(60, 60).ToArgb());
            }
        }

        [Fact]
        public void Polygon_CoordinateIsEqual_IgnoresEachSidesInterpolatedPoints()
        {
            // Four corners make a 100x70 rectangle. The clone is taken before interpolation, so
            // only the original gains interpolated points (PointCountInterpolation > 0).
            IGraph polygon = GraphFactory.CreateInstance(GraphType.Polygon);
            foreach (PointF p in new[] { new PointF(20, 20), new PointF(120, 20), new PointF(120, 90), new PointF(20, 90) })
            {
                polygon.AddPoint(p);
            }
            IGraph pressed = polygon.Clone();
            polygon.CalcInterpolationPoint();
            Assert.True(polygon.GraphInfo.PointCountInterpolation > 0);

            // Equality must hold in both directions even though one side carries extra
            // interpolated points; the test expects only vertex coordinates to count.
            Assert.True(pressed.CoordinateIsEqual(polygon));
            Assert.True(polygon.CoordinateIsEqual(pressed));
            // Moving vertex 2 of the clone from x = 120 to 110 must make the comparison fail, so a
            // real vertex change is detected.
            pressed.GraphInfo.Points[2] = new PointF(110, 90);
            Assert.False(pressed.CoordinateIsEqual(polygon));
        }

        [Fact]
        public void DrawGraphInRect_DrawsDividersInsideAPlotNotAtTheOrigin()
        {
            using (Bitmap bmp = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The plot covers only the right half (x 100..200) of a 200x100 bitmap, and the
                // point (150,50) is given in the same bitmap coordinates.
                RectangleF plot = new RectangleF(100, 0, 100, 100);
                g.Clear(Color.White);
                IGraph vertical = GraphFactory.CreateInstance(GraphType.Vertical);
                vertical.AddPoint(new PointF(150, 50));
                vertical.DrawGraphInRect(g, plot);
                // A Vertical gate draws a full-height line at x = 150, so the pixel (150,60) below
                // the point is painted.
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(150, 60).ToArgb());

                g.Clear(Color.White);
                IGraph quadrant = GraphFactory.CreateInstance(GraphType.Quadrant);
                quadrant.AddPoint(new PointF(150, 50));
                quadrant.DrawGraphInRect(g, plot);
                // A Quadrant draws both dividers through (150,50): (150,75) lies on the vertical
                // one and (175,50) on the horizontal one.
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(150, 75).ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(175, 50).ToArgb());
            }
        }

        [Fact]
        public void CoordinateTransform_LinearAndAsinhRoundTrip()
        {
            // With the range arguments 0..100 and 0..200, X maps 25 to 25/100*200 = 50. Y is
            // flipped because screen Y grows downward, so 25 maps to 200 - 50 = 150. The reverse
            // calls must return 25 again to four decimals.
            Assert.Equal(50.0, ZalriVel_CoordinateTransform.CoordinateTransformerScreenToWorld_Linear_X(25, 0, 100, 0, 200), 6);
            Assert.Equal(150.0, ZalriVel_CoordinateTransform.CoordinateTransformerScreenToWorld_Linear_Y(25, 0, 100, 0, 200), 6);
            Assert.Equal(25.0, ZalriVel_CoordinateTransform.CoordinateTransformerWorldToScreen_Linear_X(50, 0, 100, 0, 200), 4);
            Assert.Equal(25.0, ZalriVel_CoordinateTransform.CoordinateTransformerWorldToScreen_Linear_Y(150, 0, 100, 0, 200), 4);

            // The log-style transform over world -10..1e5 with parameter 0.5 must round-trip
            // screen 40 to within three decimals on both axes, and screen 100, the top of the
            // screen range, must map to the world maximum 1e5.
            double world = ZalriVel_CoordinateTransform.CoordinateTransformerScreenToWorld_Log_X(40, 0, 100, -10, 1e5, 0.5);
            Assert.Equal(40.0, ZalriVel_CoordinateTransform.CoordinateTransformerWorldToScreen_Log_X(world, 0, 100, -10, 1e5, 0.5), 3);
            world = ZalriVel_CoordinateTransform.CoordinateTransformerScreenToWorld_Log_Y(40, 0, 100, -10, 1e5, 0.5);
            Assert.Equal(40.0, ZalriVel_CoordinateTransform.CoordinateTransformerWorldToScreen_Log_Y(world, 0, 100, -10, 1e5, 0.5), 3);
            Assert.Equal(1e5, ZalriVel_CoordinateTransform.CoordinateTransformerScreenToWorld_Log_X(100, 0, 100, -10, 1e5, 0.5), 1);
        }

        [Fact]
        public void GeometryUtil_PointInPolygon()
        {
            // A concave pentagon whose vertex (5,3) cuts a notch into the top edge: (2,2) is
            // inside, (5,8) sits in the notch and (11,5) lies to the right, both outside.
            PointF[] poly = { new PointF(0, 0), new PointF(10, 0), new PointF(10, 10), new PointF(5, 3), new PointF(0, 10) };
            Assert.True(ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(2, 2), poly, poly.Length));
            Assert.False(ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(5, 8), poly, poly.Length));
            Assert.False(ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(11, 5), poly, poly.Length));
            ZalriVel_GeometryUtil.PolyRegionEigenValues[] eigen;
            // The overload that takes precomputed per-edge data must give the same answers as the
            // plain test for the same points.
            Assert.True(ZalriVel_GeometryUtil.ConstructPolyRegionEigenValues(poly, poly.Length, out eigen));
            Assert.True(ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(2, 2), poly, eigen, poly.Length));
            Assert.False(ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(5, 8), poly, eigen, poly.Length));
        }

        [Fact]
        public void Hinged_InterpolatesGuidesInsideTheScreen()
        {
            // The five points are the centre (100,80), the ends of a horizontal guide at y = 80
            // and the ends of a vertical guide at x = 100. They are placed inside a 200x160 screen
            // that maps to a 1000x800 world with both flags false and both scale arguments 1.
            IGraph hinged = GraphFactory.CreateInstance(GraphType.Hinged);
            foreach (PointF p in new[] { new PointF(100, 80), new PointF(3, 80), new PointF(197, 80), new PointF(100, 3), new PointF(100, 157) })
            {
                hinged.AddPoint(p);
            }
            ZalriVel_GraphHingedOperate.ConstructFunctionData(hinged, new PointF(0, 0), new PointF(200, 160), new PointF(0, 0), new PointF(1000, 800),
                false, false, 1, 1);
            List<PointF> points = hinged.GraphInfo.Points;
            // Entries from index 19 on are taken as interpolated points, and their count must
            // match PointCountInterpolation. Each must lie inside the screen and on one of the two
            // guides, x = 100 or y = 80.
            Assert.True(points.Count > 19);
            Assert.Equal(points.Count - 19, hinged.GraphInfo.PointCountInterpolation);
            for (int i = 19; i < points.Count; i++)
            {
                Assert.InRange(points[i].X, 0, 200);
                Assert.InRange(points[i].Y, 0, 160);
                Assert.True(points[i].X == 100 || points[i].Y == 80);
            }
        }

        [Fact]
        public void Hinged_InterpolatesAGuideThatOnlyClipsACornerOfTheScreen()
        {
            // Guide 2 runs along y = 0.5x + 158.5 and meets the screen only at (1, 159), next to
            // the bottom-left corner.
            IGraph hinged = GraphFactory.CreateInstance(GraphType.Hinged);
            // Points placed mostly outside the screen so that one guide touches it only at a
            // single corner point.
            foreach (PointF p in new[] { new PointF(-20, 148.5f), new PointF(-100, 148.5f), new PointF(100, 208.5f), new PointF(-20, 0), new PointF(-20, 300) })
            {
                hinged.AddPoint(p);
            }
            ZalriVel_GraphHingedOperate.ConstructFunctionData(hinged, new PointF(0, 0), new PointF(200, 160), new PointF(0, 0), new PointF(1000, 800),
                false, false, 1, 1);
            List<PointF> points = hinged.GraphInfo.Points;
            // The test reads entry 16 as a run descriptor: X is the start index of the run's
            // points and Y its length, which must be at least 2. For guide 2 the last point of the
            // run, at index X + Y - 1, must be the corner touch point (1,159).
            PointF run = points[16];
            Assert.True(run.Y >= 2);
            PointF end = points[(int)run.X + (int)run.Y - 1];
            Assert.Equal(1, end.X, 3);
            Assert.Equal(159, end.Y, 3);
        }

        [Fact]
        public void GraphInfo_ShallowCopyTakesLabelsOfAnotherCount()
        {
            // The source has 4 labels and the target starts with its own default count;
            // ShallowCopy must adopt the source's count along with the label names.
            GraphInfo source = new GraphInfo();
            source.ConstructText(4);
            source.GraphTextInfos[3].TextName = "Q4";
            GraphInfo target = new GraphInfo();
            target.ShallowCopy(source);
            Assert.Equal(4, target.GraphTextCount);
            Assert.Equal("Q4", target.GraphTextInfos[3].TextName);
        }

        [Fact]
        public void GraphInfo_RaisedLabelCountGivesLabelsToSet()
        {
            GraphInfo info = new GraphInfo();
            // Raising GraphTextCount to 3 must create the extra label slots, so a font set on
            // index 2 can be read back with size 12.
            info.GraphTextCount = 3;
            info.SetGraphTextFont(2, new Font("Arial", 12.0f));
            Assert.Equal(12.0f, info.GetGraphTextFont(2).Size);
        }

        [Fact]
        public void Hinged_DrawsTheInterpolatedGuides()
        {
            using (Bitmap bmp = new Bitmap(200, 160))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The same centred hinged gate as above, interpolated over the full 200x160 screen
                // and then drawn into that rectangle.
                g.Clear(Color.White);
                IGraph hinged = GraphFactory.CreateInstance(GraphType.Hinged);
                foreach (PointF p in new[] { new PointF(100, 80), new PointF(3, 80), new PointF(197, 80), new PointF(100, 3), new PointF(100, 157) })
                {
                    hinged.AddPoint(p);
                }
                ZalriVel_GraphHingedOperate.ConstructFunctionData(hinged, new PointF(0, 0), new PointF(200, 160), new PointF(0, 0), new PointF(1000, 800),
                    false, false, 1, 1);
                Assert.True(hinged.GraphInfo.Points.Count > 19);
                hinged.DrawGraphInRect(g, new RectangleF(0, 0, 200, 160));
                // (50,80) lies on the horizontal guide and (100,40) on the vertical one, so both
                // are painted; (50,40) is off both guides and stays white.
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(50, 80).ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(100, 40).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(50, 40).ToArgb());
            }
        }

        [Fact]
        public void Hinged_ClickingAFiveHandleGateWithoutMovingItChangesNothing()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                GraphInteract interact = new GraphInteract();
                Listener listener = new Listener();
                interact.Attach(listener);
                // The gate is added and selected directly, with no drawing tool active. Pressing
                // and releasing on its centre handle (100,80) without a move must leave the tool
                // Null, keep the handle in place and send no GraphModified.
                IGraph hinged = GraphFactory.CreateInstance(GraphType.Hinged);
                foreach (PointF p in new[] { new PointF(100, 80), new PointF(20, 80), new PointF(180, 80), new PointF(100, 20), new PointF(100, 150) })
                {
                    hinged.AddPoint(p);
                }
                interact.AddGraph(hinged);
                interact.SetGraphSelected(hinged);
                interact.OnMouseDown(g, Left(100, 80));
                interact.OnMouseUp(g, Left(100, 80));
                Assert.Equal(GraphType.Null, interact.Type);
                Assert.Equal(new PointF(100, 80), hinged.GraphInfo.Points[0]);
                Assert.DoesNotContain(GraphNotify.GraphModified, listener.Got);
            }
        }
    }
}
