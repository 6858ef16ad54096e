/*
 * Draws a one-point threshold graph with a red vertical line through the point and a dashed
 * horizontal line at a fixed height. It shades only the bottom-left region, and writes the
 * auto-threshold text flat below the horizontal line.
 */
using System.Drawing;

using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphQuadrant_Threshold_MOrA : GraphQuadrant
    {
        public GraphQuadrant_Threshold_MOrA()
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
			// The horizontal line sits at (1 - ratio) of the bound's height, truncated, and
			// ignores the point's Y. For example, height 300 and a ratio of 0.25 give Y 225.
			ptsY[0].Y = (int)(drawBound.Height * (1.0F - ZalriVel_Drawing.AutoThresholdTextPosRatio));
			ptsY[1].X = right;
			ptsY[1].Y = (int)(drawBound.Height * (1.0F - ZalriVel_Drawing.AutoThresholdTextPosRatio));

			float penWidth = 1.0f;
			Pen pen = new Pen(Color.Red, penWidth);
			Brush brush = new SolidBrush(Color.FromArgb(88, Color.Black));

			if (Select)
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5.0F, 5.0F };
			}

			// The visibility test uses the whole point, even though only its X is drawn.
			if (oriPos.X > inflateBound.Left && 
                oriPos.X < inflateBound.Right && 
                oriPos.Y > inflateBound.Top && 
                oriPos.Y < inflateBound.Bottom)
			{
				graphics.DrawLines(pen, ptsX);

				// The dash is set after the vertical line is drawn, so that line stays solid
				// unless the graph is selected.
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5.0F, 5.0F };
				graphics.DrawLines(pen, ptsY);

				// Only the region left of the point's X and below the fixed line is shaded.
				graphics.FillRectangle(brush, left, ptsY[0].Y, ptsX[0].X - left, bottom - ptsY[0].Y);
				
				StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
				format.LineAlignment = StringAlignment.Near;
				format.Alignment = StringAlignment.Near;

				SizeF stringSize = graphics.MeasureString(ZalriVel_Drawing.AutoThresholdText, ZalriVel_Drawing.DefaultFont, 1024, format);

				int len = 2;
				// The text is unrotated and placed 2 pixels past the fixed share of the width, 2
				// pixels below the horizontal line.
				ZalriVel_Drawing.DrawStringEx(ZalriVel_Drawing.AutoThresholdText, graphics, 
					new PointF(len + (int)(drawBound.Width * ZalriVel_Drawing.AutoThresholdTextPosRatio), 
						ptsY[0].Y + len), 
					0, Color.Black, Color.White, ZalriVel_Drawing.DefaultFont, format);
				format.Dispose();
			}
			pen.Dispose();
			brush.Dispose();
        }

    }
}
