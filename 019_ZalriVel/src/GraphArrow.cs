/*
 * Draws an arrow aligned to one axis, running from a graph's first point to its second, and places
 * the arrow's label. DrawGraph finds the dominant axis from the two points and builds a polygon,
 * filled white and outlined in the graph colour. FindTextPosition uses the same axis test to put
 * text label 0 beside the shaft, and moves the label when it would leave the drawing bounds. Both
 * methods read the points from GraphInfo and share the two size fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphArrow : GraphObject
    {
		/// <summary>
		/// Length of the head along the shaft and its half-width across it, in pixels. It is also
		/// the gap kept between the label and the shaft.
		/// </summary>
		private int m_nArrowWidth = 8;
		/// <summary>
		/// Half-width of the shaft, so the shaft is 8 pixels thick.
		/// </summary>
		private int m_nDelta = 4;

		public GraphArrow()
        {

        }

        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {//Clip bound
            // Needs exactly two points, the tail and the tip. With any other count nothing is
            // drawn.
            if (m_GraphInfo.Points.Count != 2)
            {
                return;
            }

			float line_width = 1.0f;
			Pen pen = new Pen(m_GraphInfo.GraphColor, line_width);

			// A selected arrow is outlined with dashes 5 pixels on and 5 pixels off.
			if (Select)
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5.0F, 5.0F };
			}

			Brush brush = new SolidBrush(Color.White);

			List<PointF> pts = GraphInfo.Points;
			//draw Position List
			List<PointF> position = new List<PointF>();

			PointF pt1 = pts[0];
			PointF pt2 = pts[1];

			float deltaX = Math.Abs(pt1.X - pt2.X);
			float deltaY = Math.Abs(pt1.Y - pt2.Y);
			
			// The arrow follows whichever axis the two points differ more along, and the tip's
			// other coordinate is dropped: a horizontal arrow stays at pt1.Y and a vertical one at
			// pt1.X. Example: pt1 (100,50) and pt2 (20,60) give deltaX 80 and deltaY 10, so the
			// arrow is horizontal and points left. Its polygon is (100,46) (28,46) (28,42) (20,50)
			// (28,58) (28,54) (100,54).
			if (deltaX >= deltaY)//Horizontal
			{
				if (pt1.X >= pt2.X)
				{
					// When the arrow is long enough for a shaft, seven points run along the upper
					// shaft edge, out to a head corner, to the tip, and back along the lower side.
					if (deltaX >= m_nArrowWidth)
					{
						position.Add(new PointF(pt1.X,					pt1.Y - m_nDelta));
						position.Add(new PointF(pt2.X + m_nArrowWidth,	pt1.Y - m_nDelta));
						position.Add(new PointF(pt2.X + m_nArrowWidth,	pt1.Y - m_nArrowWidth));

						position.Add(new PointF(pt2.X,					pt1.Y));

						position.Add(new PointF(pt2.X + m_nArrowWidth,	pt1.Y + m_nArrowWidth));
						position.Add(new PointF(pt2.X + m_nArrowWidth,	pt1.Y + m_nDelta));
						position.Add(new PointF(pt1.X,					pt1.Y + m_nDelta));
					}
					else
					{
						// When the arrow is shorter than the head, only the three-point head
						// triangle is drawn, still ending at pt2.
						position.Add(new PointF(pt2.X + m_nArrowWidth, pt1.Y - m_nArrowWidth));
						position.Add(new PointF(pt2.X,					pt1.Y));
						position.Add(new PointF(pt2.X + m_nArrowWidth, pt1.Y + m_nArrowWidth));
					}
				}
				else
				{
					if (deltaX >= m_nArrowWidth)
					{
						position.Add(new PointF(pt1.X,					pt1.Y - m_nDelta));
						position.Add(new PointF(pt2.X - m_nArrowWidth,	pt1.Y - m_nDelta));
						position.Add(new PointF(pt2.X - m_nArrowWidth,	pt1.Y - m_nArrowWidth));

						position.Add(new PointF(pt2.X,					pt1.Y));

						position.Add(new PointF(pt2.X - m_nArrowWidth,	pt1.Y + m_nArrowWidth));
						position.Add(new PointF(pt2.X - m_nArrowWidth,	pt1.Y + m_nDelta));
						position.Add(new PointF(pt1.X,					pt1.Y + m_nDelta));
					}
					else
					{
						position.Add(new PointF(pt2.X - m_nArrowWidth, pt1.Y - m_nArrowWidth));
						position.Add(new PointF(pt2.X,					pt1.Y));
						position.Add(new PointF(pt2.X - m_nArrowWidth, pt1.Y + m_nArrowWidth));
					}
				}
			}
			else//deltaX < deltaY
			{
				// Screen Y grows downward, so this branch is an arrow pointing up.
				if (pt1.Y >= pt2.Y)//Vertical
				{
					if (deltaY >= m_nArrowWidth)
					{
						position.Add(new PointF(pt1.X - m_nDelta,	pt1.Y));
						position.Add(new PointF(pt1.X - m_nDelta,	pt2.Y + m_nArrowWidth));
						position.Add(new PointF(pt1.X - m_nArrowWidth,pt2.Y + m_nArrowWidth));

						position.Add(new PointF(pt1.X,				pt2.Y));

						position.Add(new PointF(pt1.X + m_nArrowWidth, pt2.Y + m_nArrowWidth));
						position.Add(new PointF(pt1.X + m_nDelta, 	pt2.Y + m_nArrowWidth));
						position.Add(new PointF(pt1.X + m_nDelta, 	pt1.Y));
					}
					else
					{
						position.Add(new PointF(pt1.X - m_nArrowWidth, pt2.Y + m_nArrowWidth)); 
						position.Add(new PointF(pt1.X,				pt2.Y));
						position.Add(new PointF(pt1.X + m_nArrowWidth, pt2.Y + m_nArrowWidth));
					}
				}
				else//Vertical where pt1.Y < pt2.Y
				{
					if (deltaY >= m_nArrowWidth)
					{
						position.Add(new PointF(pt1.X - m_nDelta,	pt1.Y));
						position.Add(new PointF(pt1.X - m_nDelta,	pt2.Y - m_nArrowWidth));
						position.Add(new PointF(pt1.X - m_nArrowWidth,	pt2.Y - m_nArrowWidth));

						position.Add(new PointF(pt1.X,				pt2.Y));
						position.Add(new PointF(pt1.X + m_nArrowWidth,	pt2.Y - m_nArrowWidth));
						position.Add(new PointF(pt1.X + m_nDelta,	pt2.Y - m_nArrowWidth));
						position.Add(new PointF(pt1.X + m_nDelta,	pt1.Y));
					}
					else
					{
						position.Add(new PointF(pt1.X - m_nArrowWidth, 	pt2.Y - m_nArrowWidth));
						position.Add(new PointF(pt1.X,					pt2.Y));
						position.Add(new PointF(pt1.X + m_nArrowWidth, 	pt2.Y - m_nArrowWidth)); 
					}
				}
			}

			// The polygon is filled first and outlined second, so the outline stays on top of the
			// white fill.
			graphics.FillPolygon(brush, position.ToArray());
			graphics.DrawPolygon(pen, position.ToArray());
			pen.Dispose();
			brush.Dispose();
		}

        /// <summary>
        /// Places label 0 with its top-left corner near the tail, then keeps it inside drawBound.
        /// RectangleF.Contains counts the right and bottom edges as outside.
        /// </summary>
        public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
        {
			// With no points there is nothing to place. A single point is treated as a horizontal
			// arrow of zero length, because both deltas are 0.
			if (m_GraphInfo.Points.Count == 0)
			{
				return;
			}
			List<PointF> pts = GraphInfo.Points;
			PointF pt1 = pts[0];
			PointF pt2 = pt1;
			if (pts.Count > 1)
			{
				pt2 = pts[1];
			}
			PointF position = pt1;
			SizeF stringSize = MeasureString(graphics, 0);
			//Graph Size
			float deltaX = pt2.X - pt1.X;
			float deltaY = pt2.Y - pt1.Y;
			// For a horizontal arrow, the label first goes above the shaft by the text height plus
			// the head width. If that corner falls outside, it goes below the shaft instead.
			// Example: pt1.Y 50 and a text height of 12 give Y 30, or Y 59 below.
			if (Math.Abs(deltaX) >= Math.Abs(deltaY))
			{
				position.Y = pt1.Y - stringSize.Height - m_nArrowWidth;
				if (!drawBound.Contains(position))
				{
					position.Y = pt1.Y + m_nArrowWidth + 1.0f;//1 extra for view
				}
			}
			else if (deltaY > 0.0 )//Vertical
			{
				// For an arrow pointing down, the label first goes just above the tail. Otherwise
				// it starts at the tail, or moves below the tip when the arrow is shorter than the
				// text height plus the head.
				position.Y = pt1.Y - stringSize.Height - 1.0f;
				if (!drawBound.Contains(position))
				{
					position.Y = pt1.Y;
					if (deltaY < stringSize.Height + m_nArrowWidth)
					{
						position.Y = pt2.Y + 1.0f;
					}
				}
			}
			else
			{
				// For an arrow pointing up, the label first goes just below the tail, testing the
				// text's bottom-left corner. Otherwise it goes above the tail, or above the tip
				// when the arrow is too short.
				position.Y = pt1.Y + 2.0f;
				PointF ptTmp = position;
				ptTmp.Y += stringSize.Height;
				if (!drawBound.Contains(ptTmp))
				{
					position.Y = pt1.Y - stringSize.Height;
					if (-deltaY < stringSize.Height + m_nArrowWidth)
					{
						position.Y = pt2.Y - stringSize.Height - 2.0f;
					}
				}
			}
			// Tests the right end of the text. If it falls outside, the label is pulled back so it
			// ends at drawBound.Right; otherwise the shift is undone. Example: X 180, width 40 and
			// Right 200 give 220, which is outside, so X becomes 160.
			position.X += stringSize.Width;
			if (!drawBound.Contains(position))
			{
				position.X = drawBound.Right - stringSize.Width;
			}
			else
			{
				position.X -= stringSize.Width;
			}
			m_GraphInfo.SetGraphTextPosition(0, position);
        }
    }
}
