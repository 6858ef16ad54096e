/*
 * Draws and edits a four-quadrant gate whose point list holds the centre at index 0, the left and
 * right edge handles at 1 and 2, and the top and bottom handles at 3 and 4. Edges are spokes from
 * the centre to each handle, and the quadrant labels are placed in the four corners. DrawGraph
 * computes the inner bounds that the move methods later clamp to, so it must run before any drag.
 * Every move calls CalcInterpolationPoint, which trims the list back to the five handles and
 * clears PointCountInterpolation. Interpolation appends per-spoke runs of points plus (start,
 * length) headers, which DrawGraph and QuadVisualStateInRect read when the list is long.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace ZalriVel
{
	/// <summary>
	/// Summary description.
	/// </summary>
	[Serializable]
    internal class GraphHingedEx : GraphObject
    {
		// Constants

		/// <summary>
		/// 门图文本框bound
		/// </summary>
		private const int m_nBound = 3;

		/// <summary>
		/// Inner limits of the last drawBound passed to DrawGraph: inset by m_nBound on the top and
		/// left, and by m_nBound + 1 on the right and bottom.
		/// </summary>
		private float m_fLeft;
		private float m_fTop;
		private float m_fRight;
		private float m_fBottom;

		
		/// <summary>
		/// Creates one GraphText per quadrant label. Each is linked to the GraphTextInfo at the
		/// same index, so the texts must be constructed in m_GraphInfo before they are linked.
		/// </summary>
		public GraphHingedEx()
		{
			int nTextCount = 4;

			m_GraphInfo.ConstructText(nTextCount);

			m_GraphTexts = new GraphText[nTextCount];

			for(int i = 0; i < nTextCount; ++ i)
			{
				m_GraphTexts[i] = new GraphText();

				m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
			}
		}

		//--------------------------------------------------------------------------
		// 根据顶点画选择框
		//--------------------------------------------------------------------------
		public override void DrawSelect(System.Drawing.Graphics graphics, RectangleF rect)
		{
			// Draw the selection boxes
			if(Select)
			{	
				PointF pt0 = m_GraphInfo.Points[0];

				Pen pen = new Pen(Color.FromArgb(200, 200, 200));
				// Only the five handles get boxes; interpolated points beyond index 4 are never
				// shown.
				int nVertex = 5;

				using (Brush brush = new SolidBrush(Color.Black))
				{
					for (int i = 0; i < nVertex; i++)
					{
						PointF ptTemp = m_GraphInfo.Points[i];
						// A 7 px box centred on the handle is used for edge clamping, but a 6x6
						// box is what gets drawn.
						float fLeft = ptTemp.X - 3;
						float fTop = ptTemp.Y - 3;
						float fRight = fLeft + 7;
						float fBottom = fTop + 7;

						// Handles outside rect get no box. Those inside have their box pushed back
						// within rect; with rect.Right = 100 and X = 99, fRight = 103, so fLeft
						// moves from 96 to 93.
						if (rect.Contains(ptTemp))
						{
							if (fLeft < rect.Left + 1)
							{
								fLeft = rect.Left + 1;
							}

							if (fRight > rect.Right)
							{
								fLeft -= (fRight - rect.Right);
							}

							if (fTop < rect.Top + 1)
							{
								fTop = rect.Top + 1;
							}

							if (fBottom > rect.Bottom)
							{
								fTop -= (fBottom - rect.Bottom);
							}
							graphics.FillRectangle(brush, fLeft, fTop, 6, 6);
							graphics.DrawRectangle(pen, fLeft, fTop, 6, 6);
						}
					}
				}
				pen.Dispose();
			}
		}   

		public override void DrawText(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
		{
			// Calculate current text position if edit flag is false
			bool flag = false;
			int nBound = 4;

			// Automatic placement recomputes the corner positions on every draw. A user-defined
			// position goes through UpdateNamePositionUserDefined, and when that returns false no
			// label is drawn at all.
			if (!m_GraphInfo.NamePositionUserDefine)
			{
				FindTextPosition(graphics, drawBound);
			}
			else
			{
				if (!UpdateNamePositionUserDefined(graphics, ref drawBound, ref flag))
				{
					return;
				}
			}

			// Labels of quadrants that do not overlap the view are skipped.
			bool[] isTextVisible = QuadVisualStateInRect(drawBound);
			for (int i = 0; i < m_GraphInfo.GraphTextCount; ++i)
			{
				// flag set by the user-defined path keeps the display rectangle it computed;
				// otherwise the display rectangle follows the stored text rectangle.
				if (!flag)
				{
					m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
				}

				if (isTextVisible[i])
				{
					// Labels 0 and 3 sit on the right side and pass false, while the left-side
					// labels 1 and 2 pass true, matching the flags FindTextPosition uses when
					// cutting the same texts.
					if (0 == i || 3 == i)
					{
						m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nBound, false);
					}
					else
					{
						m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nBound, true);
					}
				}
			}
		}
		
		public override void DrawGraph(System.Drawing.Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
		{			
			// Example: drawBound (0,0,200,100) gives m_fLeft 3, m_fTop 3, m_fRight 196 and
			// m_fBottom 96.
			m_fLeft = drawBound.Left + m_nBound;
			m_fTop = drawBound.Top + m_nBound ;
			m_fRight = drawBound.Right - m_nBound - 1;
			m_fBottom = drawBound.Bottom - m_nBound - 1;

			PointF pt0 = m_GraphInfo.Points[0];

			
			float nPenWidth = 1.0f;
            Pen pen = new Pen(m_GraphInfo.GraphColor, nPenWidth);


			// Draw the Hinged Line
			if(Select)
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5,5};
			}

			// 取x lower, y lower的点
			if (m_GraphInfo.Points.Count < 5)
			{
				// With fewer than five points only the centre exists, so a full-width horizontal
				// line and a full-height vertical line are drawn through it within the inner
				// bounds.
				PointF xglower = m_GraphInfo.Points[0];
				PointF xgleft = new PointF(m_fLeft, xglower.Y);
				PointF xgright = new PointF(m_fRight, xglower.Y);
				graphics.DrawLine(pen, xgleft, xgright);

				PointF ygtop = new PointF(xglower.X, m_fTop);
				PointF ygbottom = new PointF(xglower.X, m_fBottom);
				graphics.DrawLine(pen, ygtop, ygbottom);
			}
			else if (m_GraphInfo.Points.Count <= 19)
			{
				// With five to nineteen points, four straight spokes are drawn from the centre to
				// each handle.
				PointF lowxgly = m_GraphInfo.Points[0];
				PointF lefty = m_GraphInfo.Points[1];
				PointF topx = m_GraphInfo.Points[2];
				PointF rightx = m_GraphInfo.Points[3];
				PointF bottomy = m_GraphInfo.Points[4];

				PointF[] pts1 = new PointF[2];
				PointF[] pts2 = new PointF[2];
				PointF[] pts3 = new PointF[2];
				PointF[] pts4 = new PointF[2];
				pts1[0] = lowxgly;
				pts1[1] = lefty;
				pts1[0] = lowxgly;
				pts1[1] = lefty;
				graphics.DrawLines(pen, pts1);

				pts2[0] = lowxgly;
				pts2[1] = bottomy;
				graphics.DrawLines(pen, pts2);

				pts3[0] = lowxgly;
				pts3[1] = rightx;
				graphics.DrawLines(pen, pts3);

				pts4[0] = lowxgly;
				pts4[1] = topx;
				graphics.DrawLines(pen, pts4);
			}
            else
            {
                // With more than nineteen points, the (start, length) headers stored at indices 15
                // to 18 by Interpolation select the interpolated runs to draw.
                int nCount = 5;

                int nEndIndex = 19;
                for (int i = 1; i <= nCount - 1; i++)
                {
                    PointF pt = m_GraphInfo.Points[nEndIndex - nCount + i];

                    // DrawLines needs at least two points, so shorter runs are skipped.
                    if ((int)pt.Y >= 2)
                    {
                        List<PointF> points = m_GraphInfo.Points.GetRange((int)pt.X, (int)pt.Y);

                        graphics.DrawLines(pen, points.ToArray());
                    }
                }
            }

			pen.Dispose();
		}

		public override bool IsPointInGraph(Point pt)
		{
			return false;
		}

        public override bool IsPointInGraph(Point pt, int indexPart)
        {
            return false;
        }

        public override bool IsGraphVisible(Point pt)
		{
			 return true;
		}

		public override bool IsNearText(Point pt, int nDistance)
		{
			return false;
		}
		
		
		/// <summary>
		/// IsCanAdd
		/// Used to enable Add buttons in GraphWindow
		/// </summary>
		public override bool IsCanAdd()
		{
			return false;
		}

		/// <summary>
		/// IsCanDelete
		/// Used to enable Delete buttons in GraphWindow
		/// </summary>
		public override bool IsCanDelete()
		{					
			return false;
		}

		/// <summary>
		/// Checks the centre first, then handles 1 to 4, and the first point within range wins;
		/// IndexNearPoint is left at its index, or -1 when none is near.
		/// </summary>
		public override bool IsNearPoint(Point pt, int nDistance)
		{
			int nVertex = 5;

			// The tolerance is widened by 1.2 and truncated: nDistance 5 gives 6, compared against
			// a squared distance of 36.
			int nDis = (int)(nDistance * 1.2);

			int nDisSqr = nDis * nDis ;

			for(int i = 0; i < nVertex; ++ i)
			{
				PointF ptTemp = m_GraphInfo.Points[i];
				float x = pt.X - ptTemp.X;
				float y = pt.Y - ptTemp.Y;
				if ((x * x + y * y) <= nDisSqr)
				{
					// pt is near this point
					IndexNearPoint = i;
					return true;
				}
			}
			IndexNearPoint = -1;
			return false;
		}
		
		/// <summary>
		/// 点是否靠近直线
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="nDistance"></param>
		public override bool IsNearEdge(Point pt, int nDistance)
		{
			// Edge i is the spoke from the centre to handle i, for i = 1 to 4, and IndexNearEdge
			// records the first edge hit, or -1.
			int nPointCount = 5;

			PointF pt0 = m_GraphInfo.Points[0];

			PointF ptVertex;

			int nDis = nDistance * 2;

			//通过计算点到边的两顶点的距离之和来判断
			//判定逻辑：点到直线上的两顶点的距离之和与该直线的长度之差小于阈值，则认为点在直线上
			for(int i = 1; i < nPointCount ; ++ i)
			{
				ptVertex = m_GraphInfo.Points[i];

				float x = ptVertex.X - pt0.X;
				float y = ptVertex.Y - pt0.Y;
				double d = Math.Sqrt(x * x + y * y);	

				x = pt.X - pt0.X;
				y = pt.Y - pt0.Y;
				double d0 = Math.Sqrt(x * x + y * y);

				x = pt.X - ptVertex.X;
				y = pt.Y - ptVertex.Y;
				double d1 = Math.Sqrt(x * x + y * y);
		
				// The test is elliptical around each spoke. For a 100 px spoke, a point 10 px off
				// its midpoint gives d0 + d1 ≈ 101.98, an excess of 1.98 that passes for nDistance
				// 5 (limit 10).
				if(d0 + d1 - d < nDis)
				{
					IndexNearEdge = i;
					return true;
				}
			}
			IndexNearEdge = -1;
			return false;
		}
	
		/// <summary>
		/// Edges 1 and 2 are shifted vertically and edges 3 and 4 horizontally, each keeping its
		/// slope. Moving an edge also moves the centre, and the interpolated points are dropped
		/// afterwards.
		/// </summary>
		public override bool MoveEdgeNear(Point pt, int idxEdge)
		{
			bool ret = false;
			if(idxEdge != -1)
			{
				switch(idxEdge)
				{
					case 1:
					case 2:
						PointF lefttop = m_GraphInfo.Points[0];
						PointF leftbottom = m_GraphInfo.Points[idxEdge];
						CalcMoveEdgeY(ref pt, ref lefttop, ref leftbottom);
						m_GraphInfo.Points[0] = lefttop;
						m_GraphInfo.Points[idxEdge] = leftbottom;
							
						CalcInterpolationPoint();	
						TimeStamp.Modify();
						ret = true;
						break;
					case 3:
						PointF leftright = m_GraphInfo.Points[0];
						PointF topleft = m_GraphInfo.Points[3];
						CalcMoveEdgeX(ref pt, ref leftright, ref topleft);
						m_GraphInfo.Points[0] = leftright;
						m_GraphInfo.Points[3] = topleft;
							
						CalcInterpolationPoint();	
						TimeStamp.Modify();
						ret = true;
						break;
					case 4:
						PointF startV1 = m_GraphInfo.Points[0];
						PointF endV1 = m_GraphInfo.Points[4];
						CalcMoveEdgeX(ref pt, ref startV1, ref endV1);
						m_GraphInfo.Points[0] = startV1;
						m_GraphInfo.Points[4] = endV1;
							
						CalcInterpolationPoint();	
						TimeStamp.Modify();
						ret = true;
						break;
					default:
						break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Moves the line through pt0 and pt1 vertically so it passes through pt, keeping its
		/// slope, then clamps each Y separately to [m_fTop, m_fBottom]. A clamped end therefore
		/// changes the slope. With pt0 (50,40), pt1 (0,50) and pt (30,60): k = -0.2 and b = 66,
		/// giving Y values 56 and 66.
		/// </summary>
		private void CalcMoveEdgeY(ref Point pt, ref PointF pt0, ref PointF pt1)
		{
			if(pt0.X - pt1.X != 0)
			{
					float k = ((float)(pt0.Y - pt1.Y))/((float)(pt0.X - pt1.X));   //求斜率
					float b = (float)pt.Y - k * (float)pt.X;           //求常数项
					pt0.Y = k*pt0.X + b;
					pt1.Y = k*pt1.X + b;
			}
			else
			{
				// A vertical segment has no finite slope, so both ends simply take pt.Y.
				pt0.Y = pt.Y;
				pt1.Y = pt.Y;
			}
			//bound
			if (pt0.Y > m_fBottom)
			{
				pt0.Y = m_fBottom;
			}
			if (pt0.Y< m_fTop)
			{
				pt0.Y = m_fTop;
			}
			if (pt1.Y > m_fBottom)
			{
				pt1.Y = m_fBottom;
			}
			if (pt1.Y< m_fTop)
			{
				pt1.Y = m_fTop;
			}
		}

		/// <summary>
		/// Mirror of CalcMoveEdgeY with X expressed as a function of Y. The line is shifted
		/// horizontally through pt and each X is clamped separately to [m_fLeft, m_fRight]; a
		/// horizontal segment instead takes pt.X at both ends.
		/// </summary>
		private void CalcMoveEdgeX(ref Point pt, ref PointF pt0,ref PointF pt1)
		{//注意pt0为顶点，pt1为底点
			if(pt0.Y - pt1.Y != 0)
			{
					float k = ((float)(pt0.X - pt1.X))/((float)(pt0.Y - pt1.Y));   //求斜率
					float b = (float)pt.X - k * (float)pt.Y;           //求常数项
					pt0.X = k*pt0.Y + b;
					pt1.X = k*pt1.Y + b;
			}
			else
			{
				pt0.X = pt.X;
				pt1.X = pt.X;
			}
			//bound on rect
			if (pt0.X > m_fRight)
			{
				pt0.X = m_fRight;

			}
			if (pt0.X < m_fLeft)
			{
				pt0.X = m_fLeft;
			}
			if (pt1.X > m_fRight)
			{
				pt1.X = m_fRight;

			}
			if (pt1.X < m_fLeft)
			{
				pt1.X = m_fLeft;
			}
		}
		//--------------------------------------------------------------------------
		// 参考“各局部流程间参数传递及格式说明书.doc”
		//--------------------------------------------------------------------------
		public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
		{		
			// Places the four labels in the corners, inset by 4 px: 0 top-right, 1 top-left, 2
			// bottom-left and 3 bottom-right. Each text is first cut to the drawBound width minus
			// 8.
			RectangleF bounds = drawBound;
			int nBound = 4; // 防止出现文字贴边的问题 
			SizeF textSize;
			StringFormat stringPlot = (StringFormat)StringFormat.GenericTypographic.Clone();	  
			stringPlot.LineAlignment = StringAlignment.Near;
			stringPlot.Alignment = StringAlignment.Near;

			//[0] x-high(rM4_High)
			string strXHigh = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
				m_GraphInfo.GetGraphTextFont(0), stringPlot, (int)drawBound.Width - 2 * nBound, graphics, false);
			// The 1024 width limit only caps line wrapping during measurement; the measured width
			// is what right-aligns labels 0 and 3.
			textSize = graphics.MeasureString(strXHigh, m_GraphInfo.GetGraphTextFont(0), 1024, stringPlot);
			m_GraphInfo.SetGraphTextPosition(0, new PointF(bounds.Right - textSize.Width - nBound, bounds.Top + nBound));

			//[1] y-low(rM4_FSCLog)
			string strYLow = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
				m_GraphInfo.GetGraphTextFont(1), stringPlot, (int)drawBound.Width - 2 * nBound, graphics, true);
			textSize = graphics.MeasureString(strYLow, m_GraphInfo.GetGraphTextFont(1), 1024, stringPlot);
			m_GraphInfo.SetGraphTextPosition(1, new PointF(bounds.Left + nBound, bounds.Top + nBound));

			//[2] x-low(rM4_FSCLin)
			string strXLow = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
				m_GraphInfo.GetGraphTextFont(2), stringPlot, (int)drawBound.Width - 2 * nBound, graphics, true);
			textSize = graphics.MeasureString(strXLow, m_GraphInfo.GetGraphTextFont(2), 1024, stringPlot);
			// Bottom labels are lifted by their measured height so the text ends 4 px above the
			// bottom edge.
			m_GraphInfo.SetGraphTextPosition(2, new PointF(bounds.Left + nBound, bounds.Bottom - textSize.Height - nBound));

			//[3] y-high(rM4_ High)
			string strYHigh = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
				m_GraphInfo.GetGraphTextFont(3), stringPlot, (int)drawBound.Width - 2 * nBound, graphics, false);
			textSize = graphics.MeasureString(strYHigh, m_GraphInfo.GetGraphTextFont(3), 1024, stringPlot);
			m_GraphInfo.SetGraphTextPosition(3, new PointF(bounds.Right - textSize.Width - nBound, bounds.Bottom - textSize.Height - nBound));
			stringPlot.Dispose();
		}

		//---------------------------------------------
		// 专门为在矩形里画图而准备的函数（供Snap专用）
		// 跳过UpdateBounds函数，直接用参数矩形作为bounds
		//---------------------------------------------
		public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
		{
			// Select is cleared so the lines come out solid rather than dashed, and it is restored
			// afterwards. rectPlot serves as both draw and inflate bounds, and it also resets the
			// inner bounds used by later moves.
			bool bSelect = Select;
			Select = false;
			// 画门的线条
			DrawGraph(g, rectPlot, rectPlot);
			// 画门上的文本
			DrawTextInRect(g, rectPlot);
			Select = bSelect;
		}

		// 判断要画的text是否落在视野内
		private bool[] QuadVisualStateInRect(RectangleF rect)
		{
			// Returns one flag per label in the order x-high, y-low, x-low, y-high, matching text
			// indices 0 to 3.
			List<PointF> pts = m_GraphInfo.Points;

			PointF pt0 = pts[0]; // 质心

			bool[] isQuadVisible = new bool[4]; // xhigh ylow xlow yhigh
			// When the centre is in view, every quadrant touches the view.
			if (rect.Contains(pt0))
			{
				isQuadVisible[0] = true;
				isQuadVisible[1] = true;
				isQuadVisible[2] = true;
				isQuadVisible[3] = true;
				return isQuadVisible;
			}

			if (m_GraphInfo.Points.Count < 5)
			{
				isQuadVisible[0] = true;
				isQuadVisible[1] = true;
				isQuadVisible[2] = true;
				isQuadVisible[3] = true;
			}
			else if (m_GraphInfo.Points.Count == 5)
			{
				// For plain five-point lists, a visible handle reveals the two quadrants beside
				// its edge. For example, the left handle (1) shows the left-side labels 1 and 2,
				// and the top handle (3) shows the top labels 0 and 1.
				for (int i = 1; i <= 4; i++)
				{
					PointF pt = pts[i];

					if (rect.Contains(pt))
					{
						switch (i)
						{
							case 1:
								isQuadVisible[1] = true;
								isQuadVisible[2] = true;
								break;
							case 2:
								isQuadVisible[0] = true;
								isQuadVisible[3] = true;
								break;
							case 3:
								isQuadVisible[0] = true;
								isQuadVisible[1] = true;
								break;
							case 4:
								isQuadVisible[2] = true;
								isQuadVisible[3] = true;
								break;
						}
					}
				}
			}
			else if (m_GraphInfo.Points.Count == 19)
			{
				if (rect.Contains(pt0))
				{
					isQuadVisible[0] = true;
					isQuadVisible[1] = true;
					isQuadVisible[2] = true;
					isQuadVisible[3] = true;
				}
				else
				{
					// 检测质心是否在第二象限
					if (pt0.X < rect.Left && pt0.Y > rect.Bottom)
					{
						// A centre left of and below the view leaves only the upper-right quadrant
						// overlapping it, so only label 0 is shown; the branches below cover the
						// other three corners.
						isQuadVisible[0] = true;
					}
					// 检测质心是否在第一象限
					else if (pt0.X > rect.Right && pt0.Y > rect.Bottom)
					{
						isQuadVisible[1] = true;
					}
					// 检测质心是否在第四象限
					else if (pt0.X > rect.Right && pt0.Y < rect.Top)
					{
						isQuadVisible[2] = true;
					}
					// 检测质心是否在第三象限
					else if (pt0.X < rect.Left && pt0.Y < rect.Top)
					{
						isQuadVisible[3] = true;
					}
				}
			}
			else
			{
				// For interpolated lists, the header for spoke i is read at index 14 + i, and a
				// nonzero run length there sets the same pairs as the five-point case.
				int nCount = 14;

				for (int i = 1; i <= 4; i++)
				{
					PointF pt = pts[nCount + i];

					// 通过Y 插值点数判断
					if (pt.Y != 0)
					{
						switch (i)
						{
							case 1:
								isQuadVisible[1] = true;
								isQuadVisible[2] = true;
								break;
							case 2:
								isQuadVisible[0] = true;
								isQuadVisible[3] = true;
								break;
							case 3:
								isQuadVisible[0] = true;
								isQuadVisible[1] = true;
								break;
							case 4:
								isQuadVisible[2] = true;
								isQuadVisible[3] = true;
								break;
						}
					}
				}
			}
			return isQuadVisible;
		}
		
		/// <summary>
		/// DrawText（供Snap专用）
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rectPlot"></param>
		public override void DrawTextInRect(Graphics g, RectangleF rectPlot)
		{
			// 参考“各局部流程间参数传递及格式说明书.doc”
			// 找文本的坐标位置
			// 跳过该部分
			RectangleF bounds = rectPlot;
			int nBound = 4; // 防止出现文字贴边的问题 
			StringFormat stringPlot = (StringFormat)StringFormat.GenericTypographic.Clone();	  
			stringPlot.LineAlignment = StringAlignment.Near;
			stringPlot.Alignment = StringAlignment.Near;

			// Uses the same corners as FindTextPosition but draws directly, filling a background
			// one pixel larger than the measured text before drawing it.
			bool[] isQuadVisible = QuadVisualStateInRect(rectPlot);
			//[0] x-high(rM4_High)
			if (isQuadVisible[0])
			{
				string strXHigh = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
					m_GraphInfo.GetGraphTextFont(0), stringPlot, (int)rectPlot.Width - 2 * nBound, g, false);
				SizeF textSize = g.MeasureString(strXHigh, m_GraphInfo.GetGraphTextFont(0), 1024, stringPlot);
				Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
				RectangleF textRect = new RectangleF(bounds.Right - textSize.Width - nBound, bounds.Top + nBound,
					textSize.Width + 1, textSize.Height + 1);
				g.FillRectangle(GraphText.BrushTextBackGround, textRect);
				g.DrawString(strXHigh, m_GraphInfo.GraphTextInfos[0].TextFont, textBrush,
					textRect, stringPlot);
				textBrush.Dispose();
			}

			//[1] y-low(rM4_FSCLog)
			if (isQuadVisible[1])
			{
				string strYLow = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
					m_GraphInfo.GetGraphTextFont(1), stringPlot, (int)rectPlot.Width - 2 * nBound, g, true);
				SizeF textSize = g.MeasureString(strYLow, m_GraphInfo.GetGraphTextFont(1), 1024, stringPlot);
				Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
				RectangleF textRect = new RectangleF(bounds.Left + nBound, bounds.Top + nBound,
					textSize.Width + 1, textSize.Height + 1);
				g.FillRectangle(GraphText.BrushTextBackGround, textRect);
				g.DrawString(strYLow, m_GraphInfo.GraphTextInfos[1].TextFont, textBrush,
					textRect, stringPlot);
				textBrush.Dispose();
			}
			//[2] x-low(rM4_FSCLin)
			if (isQuadVisible[2])
			{
				string strXLow = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
					m_GraphInfo.GetGraphTextFont(2), stringPlot, (int)rectPlot.Width - 2 * nBound, g, true);
				SizeF textSize = g.MeasureString(strXLow, m_GraphInfo.GetGraphTextFont(2), 1024, stringPlot);
				Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[2].TextDrawColor);
				RectangleF textRect = new RectangleF(bounds.Left + nBound, bounds.Bottom - textSize.Height - nBound,
					textSize.Width + 1, textSize.Height + 1);
				g.FillRectangle(GraphText.BrushTextBackGround, textRect);
				g.DrawString(strXLow, m_GraphInfo.GraphTextInfos[2].TextFont, textBrush,
					textRect, stringPlot);
				textBrush.Dispose();
			}

			//[3] y-high(rM4_ High)
			if (isQuadVisible[3])
			{
				string strYHigh = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
					m_GraphInfo.GetGraphTextFont(3), stringPlot, (int)rectPlot.Width - 2 * nBound, g, false);
				SizeF textSize = g.MeasureString(strYHigh, m_GraphInfo.GetGraphTextFont(3), 1024, stringPlot);
				Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[3].TextDrawColor);
				RectangleF textRect = new RectangleF(bounds.Right - textSize.Width - nBound, bounds.Bottom - textSize.Height - nBound,
					textSize.Width + 1, textSize.Height + 1);
				g.FillRectangle(GraphText.BrushTextBackGround, textRect);
				g.DrawString(strYHigh, m_GraphInfo.GraphTextInfos[3].TextFont, textBrush,
					textRect, stringPlot);
				textBrush.Dispose();
			}
			// The cloned StringFormat is owned here and released once all four labels are drawn.
			stringPlot.Dispose();
		}

		//----------------------
		// MovePointNear
		//----------------------
		public override bool MovePointNear(Point pt, int idx)
		{
			bool ret = false; 

            // IsPointCanMove is consulted before any clamping, with the raw pointer position.
            if (!IsPointCanMove(idx, pt))
            {
                return ret;
            }
 

			if(idx != -1)
			{		
                // The target is clamped to the inner bounds, and the floats are truncated because
                // pt is an integer Point.
                MakeValidPoint(ref pt);

				PointF pt0 = m_GraphInfo.Points[0];
				PointF pt1 = m_GraphInfo.Points[1];
				PointF pt2 = m_GraphInfo.Points[2];
				PointF pt3 = m_GraphInfo.Points[3];
				PointF pt4 = m_GraphInfo.Points[4];

				switch(idx)
				{
					case 0:
						// leftV is reset to the old centre before each call because
						// CalcMoveEdgeY/X overwrite it through ref. Each spoke is shifted to pass
						// through the new centre while keeping its slope.
						PointF leftV = pt0;
						CalcMoveEdgeY(ref pt, ref leftV, ref pt1);
						// A handle not exactly on the inner bound is pushed out by m_nBound to the
						// drawBound edge; with drawBound (0,0,200,100) the handles land at X 0 and
						// 199, and at Y 0 and 99.
						if(pt1.X != m_fLeft)
						{
							pt1.X = m_fLeft - m_nBound;
						}
						leftV = pt0;
						CalcMoveEdgeY(ref pt, ref leftV, ref pt2);
						if(pt2.X != m_fRight)
						{
							pt2.X = m_fRight + m_nBound;
						}
						leftV = pt0;
						CalcMoveEdgeX(ref pt, ref leftV, ref pt3);
						if(pt3.Y != m_fTop)
						{
							pt3.Y = m_fTop - m_nBound;
						}
						leftV = pt0;
						CalcMoveEdgeX(ref pt, ref leftV, ref pt4);
						if(pt4.Y != m_fBottom)
						{
							pt4.Y = m_fBottom + m_nBound;
						}

						// The clamped pointer position becomes the centre; the old centre serves
						// only as the spoke anchor in the calculations above.
						m_GraphInfo.Points[0] = pt;
						m_GraphInfo.Points[1] = pt1;
						m_GraphInfo.Points[2] = pt2;
						m_GraphInfo.Points[3] = pt3;
						m_GraphInfo.Points[4] = pt4;

						CalcInterpolationPoint();		
						TimeStamp.Modify();
						ret = true;
						break;
					case 1:
						// The left handle stays on the left drawBound edge and follows only the
						// pointer's Y.
						PointF leftVertex = new PointF(m_fLeft - m_nBound, pt.Y);
						// The Y is limited only when the top or bottom handle shares this X; it is
						// then held at least m_nBound below the top handle or above the bottom
						// handle.
						MakeValidPointY(ref leftVertex, pt3, pt4);
						m_GraphInfo.Points[idx] = leftVertex;

						CalcInterpolationPoint();		
						TimeStamp.Modify();
						ret = true;
						break;
					case 2:
						PointF rightVertex = new PointF(m_fRight + m_nBound, pt.Y);
						MakeValidPointY(ref rightVertex, pt3, pt4);
						m_GraphInfo.Points[idx] = rightVertex;

						CalcInterpolationPoint();		
						TimeStamp.Modify();
						ret = true;
						break;
					case 3:
						// 解决y-high左边缘，topVertex.Y朝下死循环的bug
						PointF topVertex = new PointF(pt.X, m_fTop - m_nBound);
                        // The top handle stays on the top drawBound edge and follows the pointer's
                        // X, kept m_nBound clear of a side handle that shares its Y.
                        MakeValidPointX(ref topVertex, pt1, pt2);
						m_GraphInfo.Points[idx] = topVertex;

						CalcInterpolationPoint();		
						TimeStamp.Modify();
						ret = true;
						break;
					case 4:
						PointF bottomVertex = new PointF(pt.X, m_fBottom + m_nBound);
                        MakeValidPointX(ref bottomVertex, pt1, pt2);
						m_GraphInfo.Points[idx] = bottomVertex;

						CalcInterpolationPoint();		
						TimeStamp.Modify();
						ret = true;
						break;
					default:
						break;
				}
			}
			return ret;
		}

		private void MakeValidPoint(ref Point pt)
		{
            if (pt.X > m_fRight)
            {
                pt.X = (int)m_fRight;
            }

            if (pt.X < m_fLeft)
            {
                pt.X = (int)m_fLeft;
            }

            if (pt.Y > m_fBottom)
            {
                pt.Y = (int)m_fBottom;
            }

            if (pt.Y < m_fTop)
            {
                pt.Y = (int)m_fTop;
            }
		}

        //---------------
		private void MakeValidPointY(ref PointF pt, PointF pt3, PointF pt4)
		{
			// vertical move
			if(pt.X == pt3.X)
			{
				// Applies only when the point is exactly on pt3's vertical; the point then stays
				// at least m_nBound below it.
				float nMin = pt3.Y + m_nBound;
				if(pt.Y < nMin)
				{
					pt.Y = nMin;
				}
			}
			if(pt.X == pt4.X)
			{
				float nMax = pt4.Y - m_nBound;
				if(pt.Y > nMax)
				{
					pt.Y = nMax;
				}
			}
		}

        //---------------
        private void MakeValidPointX(ref PointF pt, PointF pt1, PointF pt2)
		{
			// horizontal move
			if(pt.Y == pt1.Y)
			{
				// Applies only when the point is exactly on pt1's row; the point then stays at
				// least m_nBound to the right of it.
				float nMin = pt1.X + m_nBound;
				if(pt.X < nMin)
				{
                    pt.X = nMin;
				}
			}
			if(pt.Y == pt2.Y)
			{
				float nMax = pt2.X - m_nBound;
				if(pt.X > nMax)
				{
                    pt.X = nMax;
				}
			}
		}

		public override bool CalcInterpolationPoint()
		{ 
			// Edits only drop the interpolated points; Interpolation rebuilds them separately.
			return DeleteInterpolation();
		}

		public override bool Interpolation()
		{
			// Trims the list back to the physical points using the previous
			// PointCountInterpolation, so repeated calls do not pile up runs.
			int nPointCountPhysical = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation ;
			List<PointF> pts = new List<PointF>(nPointCountPhysical);
			for(int i = 0; i < nPointCountPhysical; ++i)
			{
				pts.Add(m_GraphInfo.Points[i]);
			}
			m_GraphInfo.Points.Clear();
			m_GraphInfo.Points.AddRange(pts);

			// 将vertex1拆分成4部分 
			for(int i = 0; i < 4; ++i)
			{
				// Reserves one header slot per spoke right after the physical points; for five
				// physical points these are indices 5 to 8.
				m_GraphInfo.Points.Add(new PointF(0,0));
			}

			PointF pt0 = m_GraphInfo.Points[0];

			for(int i = 1; i < nPointCountPhysical; ++ i)
			{
				int nBegin = m_GraphInfo.Points.Count;

				PointF pt1 = m_GraphInfo.Points[i];
				m_GraphInfo.Points.Add(pt0);

				// Each run starts with the centre and ends with the handle. nCount = floor(fDis /
				// fDisStep) adds nCount - 1 evenly spaced points between them; fDis 100 with step
				// 30 gives 2 inner points and a run of 4.
				float fDisStep = GetDisStep(pt0, pt1);
				float fDis = Distance(pt0, pt1);

				PointF pt = new PointF(pt0.X, pt0.Y)  ;
				PointF pt2 = pt1 - new SizeF(pt0) ;
				SizeF sizeStep = new SizeF(pt2) ;
				if(fDis > fDisStep)
				{
					int nCount = (int)(fDis / fDisStep);
					sizeStep.Width = pt2.X / nCount ;
					sizeStep.Height = pt2.Y / nCount ;
					
					for(int j = 0; j < nCount - 1; ++ j)
					{
						pt += sizeStep ;
						m_GraphInfo.Points.Add(pt);
					}
				}
				m_GraphInfo.Points.Add(pt1);

				int nPointer = m_GraphInfo.Points.Count;
				// The header stores the run's start index in X and its length in Y, which is the
				// pair DrawGraph passes to GetRange.
				m_GraphInfo.Points[i + nPointCountPhysical - 1] = new PointF(nBegin, nPointer - nBegin);
			}

            m_GraphInfo.PointCountInterpolation = m_GraphInfo.Points.Count - nPointCountPhysical;
			return true;
		}

		//--------------------------------
		// DeleteInterpolation
		//--------------------------------
		public bool DeleteInterpolation()
		{		
			// The first five points are the centre and its four handles and are always kept.
			int nCount = 5;
			// Remove the points of the interpolation
			// 去除从第五个开始的坐标
			int nPointCount = m_GraphInfo.Points.Count;
			
			if(nPointCount > nCount)
			{
				m_GraphInfo.Points.RemoveRange(nCount, nPointCount - nCount);
			}

            m_GraphInfo.PointCountInterpolation = 0;
			return true;
		}

		public override bool CoordinateIsEqual(IGraph compareGraph)
		{
			bool ret = true;

			// Graphs with different point counts are never equal.
			if(this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
			{
				ret = false;
				return ret;
			}

			// Only the first 15 entries are compared, or every entry when the lists are shorter.
			int nCount = Math.Min(15, this.GraphInfo.Points.Count);

			for(int i = 0; i < nCount; ++i)
			{
                PointF pt0 = this.GraphInfo.Points[i];
                PointF pt1 = compareGraph.GraphInfo.Points[i];
				if(pt0 != pt1)
				{
					ret = false;
					break;
				}
			}
			return ret;
		}

	}
}
