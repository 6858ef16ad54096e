/*
 * Draws a vertical threshold: a red line, ignoring the graph colour and using a dash when
 * selected, plus shading of the whole area left of it. The shading runs from drawBound's left edge
 * to the line and uses black at alpha 88 of 255. Placement, labels, hit testing and
 * DrawGraphInRect come from GraphVertical unchanged, so the in-rectangle drawing shows a plain
 * line without shading.
 */
using System.Drawing;

namespace ZalriVel
{
    class GraphVertical_Threshold : GraphVertical
    {

        public GraphVertical_Threshold()
        {
        }

        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
        }

        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            float pen_thickness = 1.0f;

            Pen pen = new Pen(Color.Red, pen_thickness);
            Brush brush = new SolidBrush(Color.FromArgb(88, Color.Black));

            if (Select)
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pen.DashPattern = new float[] { 5, 5 };
            }

            float top = drawBound.Top;
            float left = drawBound.Left;
            float bottom = drawBound.Bottom;

            PointF[] points = new PointF[2];
            {
                PointF pt = m_GraphInfo.Points[0];
                points[0].X = pt.X;
                points[0].Y = top;
                points[1].X = pt.X;
                points[1].Y = bottom;

                if (pt.X > inflateBound.Left && pt.X < inflateBound.Right)
                {
                    graphics.DrawLines(pen, points);
                    // The shaded width is pt.X - left. The fill is drawn only when the line itself
                    // lies strictly inside inflateBound, so nothing is shaded when the line is
                    // off-screen to the right.
                    graphics.FillRectangle(brush, left, top, pt.X - left, bottom - top);
                }
            }
            pen.Dispose();
            brush.Dispose();
        }
    }
}
