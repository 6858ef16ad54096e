/*
 * Draws a horizontal threshold marker: a red line across the full width of the drawing bounds at
 * the Y of the shape's first point, with the area below it shaded in translucent black. It builds
 * on GraphVertical and draws nothing for the selection state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{ 
    class GraphHorizontal_Threshold : GraphVertical
    {
        public GraphHorizontal_Threshold()
        {

        }

        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {

        }


        /// <summary>
        /// Needs at least one entry in m_GraphInfo.Points, of which only the Y value is used.
        /// </summary>
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            float penWidth = 1.0f;

            Pen drawPen = new Pen(Color.Red, penWidth);
            Brush fillBrush = new SolidBrush(Color.FromArgb(88, Color.Black));

            // dash style
            if (base.Select)
            {
                // A selected shape gets a line of 5-unit dashes with 5-unit gaps.
                drawPen.DashStyle = DashStyle.Custom;
                float[] pattern = { 5.0F, 5.0F };
                drawPen.DashPattern = pattern;
            }
			
            float bottom = drawBound.Bottom;
            float left = drawBound.Left;
            float right = drawBound.Right;
            PointF[] actualPoints = new PointF[2];

			
            // Actual Division Coordinates
            PointF ptrSrc = base.m_GraphInfo.Points[0];

            actualPoints[0].X = left;
            actualPoints[0].Y = ptrSrc.Y;
            actualPoints[1].X = right;
            actualPoints[1].Y = ptrSrc.Y;

            // Draws only when the Y lies strictly inside inflateBound's vertical range. The shaded
            // rectangle runs from that Y down to drawBound.Bottom, so Y 40 with a bottom of 100
            // shades a band 60 high.
            if (ptrSrc.Y > inflateBound.Top && ptrSrc.Y < inflateBound.Bottom)
            {
                graphics.DrawLines(drawPen, actualPoints);					
                graphics.FillRectangle(fillBrush, left, ptrSrc.Y, right - left, bottom - ptrSrc.Y);
            }

            // Pen and brush hold GDI+ handles, so they are disposed after every draw.
            drawPen.Dispose();
            fillBrush.Dispose();

        }

    }
}
