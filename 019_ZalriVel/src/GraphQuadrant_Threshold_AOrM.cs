/*
 * Draws a one-point threshold graph as a red horizontal line through the point and a dashed
 * vertical line at a fixed share of the width. It shades only the bottom-left region, and writes
 * the auto-threshold text rotated beside the vertical line.
 */
using System.Drawing;

using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphQuadrant_Threshold_AOrM : GraphQuadrant
    {
        public GraphQuadrant_Threshold_AOrM()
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
			ptsX[0].X = (int)(drawBound.Width * ZalriVel_Drawing.AutoThresholdTextPosRatio);
			ptsX[0].Y = top;
			ptsX[1].X = (int)(drawBound.Width * ZalriVel_Drawing.AutoThresholdTextPosRatio);
			ptsX[1].Y = bottom;
			//Y
			ptsY[0].X = left;
			ptsY[0].Y = oriPos.Y;
			ptsY[1].X = right;
			ptsY[1].Y = oriPos.Y;
			float penWidth = 1.0f;
			Pen pen = new Pen(Color.Red, penWidth);
			Brush brush = new SolidBrush(Color.FromArgb(88, Color.Black));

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
				graphics.DrawLines(pen, ptsY);

				// The dash is set after the horizontal line is drawn, so that line stays solid
				// unless the graph is selected.
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5.0F, 5.0F };
				graphics.DrawLines(pen, ptsX);

				// Only the region left of the vertical line and below the horizontal line is
				// shaded.
				graphics.FillRectangle(brush, left, oriPos.Y, ptsX[0].X - left, bottom - oriPos.Y);

				StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
				format.LineAlignment = StringAlignment.Near;
				format.Alignment = StringAlignment.Near;

				SizeF stringSize = graphics.MeasureString(ZalriVel_Drawing.AutoThresholdText, ZalriVel_Drawing.DefaultFont, 1024, format);

				int len = 2;
				// The text is rotated 270 degrees and placed left of the vertical line by its
				// height plus 2, at a height set by the same ratio.
				ZalriVel_Drawing.DrawStringEx(ZalriVel_Drawing.AutoThresholdText, graphics, 
					new PointF(ptsX[0].X - stringSize.Height - len, drawBound.Height - len - (int)(drawBound.Height * ZalriVel_Drawing.AutoThresholdTextPosRatio)), 
					270.0F, Color.Black, Color.White, ZalriVel_Drawing.DefaultFont, format);
				format.Dispose();
			}
			pen.Dispose();
			brush.Dispose();
        }

    }
}
