/*
 * Draws a one-point threshold graph as red horizontal and vertical lines crossing at the point. It
 * shades every region except the top-right and writes no text.
 */
using System.Drawing;

using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphQuadrant_Threshold_And : GraphQuadrant
    {
        public GraphQuadrant_Threshold_And()
        {

        }
		/// <summary>
		/// Overrides the base with an empty body, so nothing is drawn through this call.
		/// </summary>
		public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
		}
		public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {//Clip bound
            // Only Points[0] is read below, so the graph is expected to hold a single point. With
            // more points nothing is drawn.
            if (m_GraphInfo.Points.Count > 1)
            {
                return;
            }

			float left = drawBound.Left;
			float top = drawBound.Top;
			float right = drawBound.Right;
			float bottom = drawBound.Bottom;

			PointF[] ptsX = new PointF[2];
			PointF[] ptsY = new PointF[2];
			PointF oriPos = m_GraphInfo.Points[0];
			//Convert to screen position
			//X
			ptsX[0].X = oriPos.X;
			ptsX[0].Y = top;
			ptsX[1].X = oriPos.X;
			ptsX[1].Y = bottom;
			//Y
			ptsY[0].X = left;
			ptsY[0].Y = oriPos.Y;
			ptsY[1].X = right;
			ptsY[1].Y = oriPos.Y;

			float penWidth = 1.0f;
			Pen pen = new Pen(Color.Red, penWidth);
			Brush brush = new SolidBrush(Color.FromArgb(88, Color.Black));

			// Both lines use this one pen, so both are solid, or both are dashed when the graph is
			// selected.
			if (Select)
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5.0F, 5.0F };
			}

			// Draws only when the point lies strictly inside inflateBound.
			if (oriPos.X > inflateBound.Left && 
                oriPos.X < inflateBound.Right && 
                oriPos.Y > inflateBound.Top && 
                oriPos.Y < inflateBound.Bottom)
			{
				graphics.DrawLines(pen, ptsX);
				graphics.DrawLines(pen, ptsY);

				// Shades the top-left, bottom-left and bottom-right regions around the point.
				graphics.FillRectangle(brush, left, top, oriPos.X - left , oriPos.Y - top);
				graphics.FillRectangle(brush, left, oriPos.Y, oriPos.X - left, bottom - oriPos.Y);
				graphics.FillRectangle(brush, oriPos.X, oriPos.Y, right - oriPos.X, bottom - oriPos.Y);
			}
			pen.Dispose();
			brush.Dispose();
        }
    }
}
