/*
 * Draws gates on a 200 by 200 white bitmap: a rectangle made by a simulated left-button drag, one
 * of its vertices dragged, then a polygon and a lasso built from three points each with hit tests
 * printed, and finally every gate drawn and saved as a PNG in the temp folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZalriVel;

namespace Example
{
    internal static class GatesExample
    {
        /// <summary>
        /// Builds a single left-button event at (x, y) with no wheel delta; the same kind of event
        /// serves for press, move and release.
        /// </summary>
        private static MouseEventArgs Left(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

        public static void Run()
        {
            // Passed to each mouse move as the drawing area; it matches the bitmap size.
            Rectangle screen = new Rectangle(0, 0, 200, 200);
            // The using blocks dispose the Graphics first and then the Bitmap, after the file is
            // saved.
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                GraphInteract interact = new GraphInteract();

                // A rectangle gate drawn by a mouse drag, as the user draws it.
                interact.Type = GraphType.Rectangle;
                interact.OnMouseDown(g, Left(20, 20));
                interact.OnMouseMove(g, Left(50, 50), screen);
                interact.OnMouseUp(g, Left(80, 80));
                // The rectangle is read back as the first entry of GraphList.
                IGraph rectangle = interact.GraphList[0];
                Console.WriteLine("rectangle: " + rectangle.CalculateMinBoundRect());

                // Its lower-right vertex dragged to (100, 90).
                interact.SetGraphSelected(rectangle);
                interact.OnMouseDown(g, Left(80, 80));
                interact.OnMouseMove(g, Left(100, 90), screen);
                interact.OnMouseUp(g, Left(100, 90));
                Console.WriteLine("after moving a vertex: " + rectangle.CalculateMinBoundRect());

                // A polygon and a lasso gate made by type, from points.
                foreach (GraphType type in new[] { GraphType.Polygon, GraphType.LassoTool })
                {
                    IGraph gate = GraphFactory.CreateInstance(type);
                    // The polygon triangle starts at x 110 and the lasso at x 20, so the polygon's
                    // points are (110, 120), (170, 120) and (140, 180).
                    int offset = type == GraphType.Polygon ? 110 : 20;
                    foreach (PointF p in new[] { new PointF(offset, 120), new PointF(offset + 60, 120), new PointF(offset + 30, 180) })
                    {
                        gate.AddPoint(p);
                    }
                    interact.GraphList.Add(gate);
                    // For the polygon, (140, 140) lies between the side edges at x 120 and x 160,
                    // while (165, 175) lies past the right edge, which is at x 142.5 at that
                    // height.
                    Console.WriteLine(type + ": point inside " + gate.IsPointInGraph(new Point(offset + 30, 140)) + ", outside " + gate.IsPointInGraph(new Point(offset + 55, 175)));
                }
                // (150, 50) lies past x 100, the farthest x any of the rectangle's mouse inputs
                // reached.
                Console.WriteLine("rectangle hit at (50, 50): " + rectangle.IsPointInGraph(new Point(50, 50)) + ", at (150, 50): " + rectangle.IsPointInGraph(new Point(150, 50)));

                interact.Draw(g);
                string file = Path.Combine(Path.GetTempPath(), "gates.png");
                // Save overwrites gates.png in the temp folder on every run.
                bmp.Save(file, ImageFormat.Png);
                Console.WriteLine("drawing saved: " + file + " (" + new FileInfo(file).Length + " bytes)");
            }
        }
    }
}
