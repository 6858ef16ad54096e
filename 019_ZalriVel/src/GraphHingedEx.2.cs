/*
 * Draws and edits a crosshair-shaped graph: a center point (index 0) joined by straight arms to
 * four endpoints, left (1), right (2), top (3) and bottom (4), with four text labels placed in the
 * corners of the drawing area. DrawGraph stores an inset copy of the drawing bounds in the m_f
 * fields, and the move methods later clamp or place dragged points against those stored bounds, so
 * at least one draw has to happen before moves get real limits. IsNearPoint and IsNearEdge set
 * IndexNearPoint or IndexNearEdge, and MovePointNear and MoveEdgeNear take such an index and
 * rewrite the control points. Every successful move calls CalcInterpolationPoint, which cuts the
 * point list back to the five control points. Interpolation can append runs of arm points, and
 * longer point lists carry (start, count) entries that select which runs DrawGraph draws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ZalriVel
{
    class GraphHingedEx : GraphObject
    {
		/// <summary>
		/// Inner bounds of the last area given to DrawGraph: drawBound inset by 3 on the left and
		/// top and by 4 on the right and bottom. They stay 0 until the first DrawGraph call, and
		/// CalcMoveEdgeX/Y, MakeValidPoint and MovePointNear clamp or place points against them.
		/// </summary>
		private float m_fLeft;
		private float m_fTop;
		private float m_fRight;
		private float m_fBottom;

		/// <summary>
		/// Half the side of a selection handle: DrawSelect draws a 6 by 6 square whose corner
		/// starts 3 pixels left of and above each control point.
		/// </summary>
		private const Int32 m_nBound = 3;
        /// <summary>
        /// Builds four labels, one per corner; ConstructText runs first so that GraphTextInfos has
        /// an entry at each index for the matching GraphText to be bound to.
        /// </summary>
        public GraphHingedEx()
        {
            int nTextCount = 4;

            m_GraphInfo.ConstructText(nTextCount);
            m_GraphTexts = new GraphText[nTextCount];
            for (int i = 0; i < nTextCount; i++)
            {
                m_GraphTexts[i] = new GraphText();
                m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
            }
        }

        /// <summary>
        /// Draws a handle for each control point, and only while the graph is selected; a point
        /// outside rect gets no handle, and a handle near the edge of rect is shifted so it stays
        /// inside. The pen is created outside a using block and disposed by hand at the end.
        /// </summary>
        public override void DrawSelect(System.Drawing.Graphics graphics, System.Drawing.RectangleF rect)
        {
            if (Select)
            {
                PointF pt = m_GraphInfo.Points[0];

                Pen pen = new System.Drawing.Pen(Color.FromArgb(200, 200, 200));

                // Only the five control points get handles, never points appended after them by
                // Interpolation.
                int nPtCount = 5;
                using (Brush brush = new SolidBrush(Color.Black))
                {
                    for (int i = 0; i < nPtCount; i++)
                    {
                        PointF ptInfo = m_GraphInfo.Points[i];
                        float fLeft = ptInfo.X - m_nBound;
                        float fTop = ptInfo.Y - m_nBound;
                        // fRight and fBottom are fLeft + 7 and fTop + 7, one pixel past the
                        // 6-pixel square drawn below, and they are computed before the left and
                        // top clamps, so the right and bottom shifts use the unclamped extent.
                        float fRight = fLeft + m_nBound * 2 + 1;
                        float fBottom = fTop + m_nBound * 2 + 1;
                        // Example with rect.Right = 200 and a point at X = 199: fLeft = 196 and
                        // fRight = 203, which overshoots by 3, so fLeft becomes 193 and the handle
                        // covers 193 to 199. A point at X = rect.Left gets fLeft = rect.Left + 1
                        // instead.
                        if (rect.Contains(ptInfo))
                        {
                            if (fLeft < rect.Left + 1)
                            {
                                fLeft = rect.Left + 1;
                            }
                            if (fRight > rect.Right)
                            {
                                fLeft -= fRight - rect.Right;
                            }
                            if (fTop < rect.Top + 1)
                            {
                                fTop = rect.Top + 1;
                            }
                            if (fBottom > rect.Bottom)
                            {
                                fTop -= fBottom - rect.Bottom;
                            }
                            graphics.FillRectangle(brush, fLeft, fTop, m_nBound * 2, m_nBound * 2);
                            graphics.DrawRectangle(pen, fLeft, fTop, m_nBound * 2, m_nBound * 2);
                        }
                    }
                }
                pen.Dispose();
            }
        }
		/// <summary>
		/// Positions the four labels, then draws each one whose quadrant QuadVisualStateInRect
		/// reports as visible, cutting each text to the bound width minus 8.
		/// </summary>
		public override void DrawText(System.Drawing.Graphics graphics,System.Drawing.RectangleF drawBound,System.Drawing.RectangleF inflateBound)
		{
            int nBound = 4;

            bool bFind = false;
            // Without a user-defined name position, FindTextPosition recomputes every label's
            // position from the corners of drawBound.
            if (!m_GraphInfo.NamePositionUserDefine)
            {
                FindTextPosition(graphics, drawBound);
            }
            else
            {
                // UpdateNamePositionUserDefined can change drawBound and set bFind through ref; a
                // false result skips all label drawing.
                if (!UpdateNamePositionUserDefined(graphics, ref drawBound, ref bFind))
                {
                    return;
                }
            }

            #region active

            bool[] boolVisualInRect = QuadVisualStateInRect(drawBound);

            #endregion
            for (int i = 0; i < m_GraphInfo.GraphTextCount; i++)
            {
                // When bFind is still false, each label's display rectangle is reset to its
                // computed text rectangle before it is drawn.
                if (!bFind)
                {
                    m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
                }
                if (boolVisualInRect[i])
                {
                    // Right-hand labels (0 top-right, 3 bottom-right) are drawn with false and
                    // left-hand labels (1, 2) with true, the same flag FindTextPosition passes to
                    // CutStringIntoDisplayLength for each index.
                    if (i == 0 || i == 3)
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nBound, false);
                    else
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nBound, true);
                }
            }
        }
		/// <summary>
		/// Saves the inset bounds used by the move methods, then draws the crosshair in one of
		/// three ways depending on how many points the list holds.
		/// </summary>
		public override void DrawGraph(System.Drawing.Graphics graphics,System.Drawing.RectangleF drawBound,System.Drawing.RectangleF inflateBound)
		{
			// Example: drawBound (0, 0, 400, 300) gives left 3, top 3, right 396, bottom 296.
			m_fLeft = drawBound.Left+3;
			m_fTop = drawBound.Top+3;
			m_fRight = drawBound.Right-3 -1;
			m_fBottom = drawBound.Bottom-3 -1;

            PointF pt = m_GraphInfo.Points[0];

            float fThinkness = 1;
            using (Pen pen = new System.Drawing.Pen(m_GraphInfo.GraphColor, fThinkness))
            {
                // A selected graph is drawn dashed, 5 pixels on and 5 off; DrawGraphInRect clears
                // Select beforehand to get a solid pen.
                if (Select)
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    pen.DashPattern = new float[] { 5f, 5f };
                }
                // With fewer than five points, two full-length lines cross at Points[0] from bound
                // to bound, and no arm endpoint is read.
                if (m_GraphInfo.Points.Count < 5)
                {
                    PointF pt0 = m_GraphInfo.Points[0];
                    PointF pt1 = new PointF(m_fLeft, pt0.Y);
                    PointF pt2 = new PointF(m_fRight, pt0.Y);
                    graphics.DrawLine(pen, pt1, pt2);

                    PointF pt3 = new PointF(pt0.X, m_fTop);
                    PointF pt4 = new PointF(pt0.X, m_fBottom);
                    graphics.DrawLine(pen, pt3, pt4);
                }
                else if (m_GraphInfo.Points.Count <= 19)
                {
                    // With 5 to 19 points, each arm is a straight segment from the center to its
                    // endpoint; any points after index 4 are ignored here.
                    PointF pt0 = m_GraphInfo.Points[0];
                    PointF pt1 = m_GraphInfo.Points[1];
                    PointF pt2 = m_GraphInfo.Points[2];
                    PointF pt3 = m_GraphInfo.Points[3];
                    PointF pt4 = m_GraphInfo.Points[4];

                    PointF[] sutted = new PointF[2];
                    PointF[] sutted1 = new PointF[2];
                    PointF[] sutted2 = new PointF[2];
                    PointF[] sutted3 = new PointF[2];
                    sutted[0] = pt0;
                    sutted[1] = pt1;
                    sutted[0] = pt0;
                    sutted[1] = pt1;
                    graphics.DrawLines(pen, sutted);

                    sutted1[0] = pt0;
                    sutted1[1] = pt2;
                    graphics.DrawLines(pen, sutted1);

                    sutted2[0] = pt0;
                    sutted2[1] = pt3;
                    graphics.DrawLines(pen, sutted2);

                    sutted3[0] = pt0;
                    sutted3[1] = pt4;
                    graphics.DrawLines(pen, sutted3);
                }
                //绘制插值插点
                else
                {
                    // With more than 19 points, entries 15 to 18 are read as (start index, count)
                    // pairs, and GetRange pulls that run out of the list to draw it as one
                    // polyline. Example: an entry (19, 4) draws Points[19] to Points[22].
                    int nFrontPointCount = 5;
                    int nBackPointCount = 19;

                    for (int i = 1; i <= 4; i++)
                    {
                        PointF pointdeal = m_GraphInfo.Points[nBackPointCount - nFrontPointCount + i];
                        // Runs with fewer than two points are skipped, since DrawLines needs at
                        // least two points.
                        if ((Int32)(pointdeal.Y) >= 2)
                        {
                            List<PointF> pointsCalc = m_GraphInfo.Points.GetRange((Int32)(pointdeal.X), (Int32)(pointdeal.Y));
                            graphics.DrawLines(pen, pointsCalc.ToArray());
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Area hit testing always misses, both here and in the indexed overload, so IsNearPoint
		/// and IsNearEdge are the only hit tests in this class that can succeed.
		/// </summary>
		public override bool IsPointInGraph(System.Drawing.Point pt)
		{
			return false;
        }
        public override bool IsPointInGraph(Point pt, Int32 indexPart)
        {
            return false;
        }
        /// <summary>
        /// The graph counts as visible whatever pt is.
        /// </summary>
        public override bool IsGraphVisible(System.Drawing.Point pt)
		{
			return true;
		}
		
		/// <summary>
		/// Labels never count as hit.
		/// </summary>
		public override bool IsNearText(System.Drawing.Point pt, Int32 nDistance)
		{
			return false;

		}
		
        /// <summary>
        /// The set of control points is fixed: points can be neither added nor deleted.
        /// </summary>
        public override bool IsCanAdd()
        {
            return false;
        }

        public override bool IsCanDelete()
        {
            return false;
        }

        /// <summary>
        /// Tests the five control points in order and records the first one within 1.2 times
        /// nDistance, so the center wins over an arm endpoint that is just as close. Squared
        /// distances are compared, which avoids a square root.
        /// </summary>
        public override bool IsNearPoint(System.Drawing.Point pt, Int32 nDistance)
        {
            int nTotalPointCount = 5;

            // The tolerance is truncated to an integer before squaring; for example, nDistance = 5
            // gives 6 and a squared limit of 36, so a point 6 pixels away still counts.
            Int32 nRealDistance = (Int32)(nDistance * 1.2);
            Int32 nDisPow = nRealDistance * nRealDistance;
            for (int i = 0; i < nTotalPointCount; i++)
            {
                PointF pointGraph = m_GraphInfo.Points[i];
                float xx = pt.X - pointGraph.X;
                float yy = pt.Y - pointGraph.Y;
                if (xx * xx + yy * yy <= nDisPow)
                {
                    IndexNearPoint = i;
                    return true;
                }
            }
            IndexNearPoint = -1;
            return false;
        }

		/// <summary>
		/// Tests each arm from the center to endpoint i. A point is near an arm when its distances
		/// to both ends add up to less than the arm length plus twice nDistance, which is an
		/// elliptical zone around the segment. The first matching arm is recorded in IndexNearEdge.
		/// </summary>
		public override bool IsNearEdge(System.Drawing.Point pt,Int32 nDistance)
		{
			int nTotalPointCount = 5;
			PointF pointStart = m_GraphInfo.Points[0];
			PointF pointEnd ;
			int nRealDistance =nDistance*2;
			for (int i = 1; i < nTotalPointCount; i++)
			{
				pointEnd = m_GraphInfo.Points[i];
				float xx = pointEnd.X - pointStart.X;
				float yy = pointEnd.Y - pointStart.Y;
				double dbDis = Math.Sqrt(xx * xx + yy * yy);

                xx = pt.X - pointStart.X;
                yy = pt.Y - pointStart.Y;
                double dbStart = Math.Sqrt(xx * xx + yy * yy);

                xx = pt.X - pointEnd.X;
                yy = pt.Y - pointEnd.Y;
                double dbEnd = Math.Sqrt(xx * xx + yy * yy);
                // Example: center (0, 0), endpoint (100, 0), pt (50, 5): both end distances are
                // about 50.25, the sum is 100.50, and the excess is 0.50, which is under 10 for
                // nDistance = 5, so arm 1 matches.
                if (dbStart + dbEnd - dbDis < nRealDistance)
				{
					IndexNearEdge = i;
					return true;
				}
			}
			IndexNearEdge = -1;
			return false;
		}
		
		/// <summary>
		/// Drags a whole arm: the center and the arm's endpoint both move so that the segment
		/// passes through pt. An index of -1 or any other value outside 1 to 4 changes nothing and
		/// returns false.
		/// </summary>
		public override bool MoveEdgeNear(System.Drawing.Point pt,Int32 idxEdge)
		{
			bool bMove = false;
			if (idxEdge != -1)
			{
				// Arms 1 and 2 are the left and right ones, so they move vertically through
				// CalcMoveEdgeY; arms 3 and 4 move sideways through CalcMoveEdgeX.
				switch (idxEdge)
				{
					case 1:
					{
						PointF pt0 = m_GraphInfo.Points[0];
						PointF pt1 = m_GraphInfo.Points[1];

						CalcMoveEdgeY(ref pt, ref pt0, ref pt1);

						m_GraphInfo.Points[0] = pt0;
						m_GraphInfo.Points[1] = pt1;

						// The move invalidates any interpolated points, so they are dropped and
						// the timestamp is bumped.
						CalcInterpolationPoint();
						TimeStamp.Modify();
						bMove = true;
					}
						break;
					case 2:
					{
						PointF pt0 = m_GraphInfo.Points[0];
						PointF pt2 = m_GraphInfo.Points[2];

						CalcMoveEdgeY(ref pt, ref pt0, ref pt2);

						m_GraphInfo.Points[0] = pt0;
						m_GraphInfo.Points[2] = pt2;

						CalcInterpolationPoint();
						TimeStamp.Modify();
						bMove = true;
					}
						break;
					case 3:
					{
						PointF pt0 = m_GraphInfo.Points[0];
						PointF pt3 = m_GraphInfo.Points[3];

						CalcMoveEdgeX(ref pt,ref pt0,ref pt3);

						m_GraphInfo.Points[0]=pt0;
						m_GraphInfo.Points[3]=pt3;

						CalcInterpolationPoint();
						TimeStamp.Modify();
						bMove = true;
					}
						break;
					case 4:
					{
						PointF pt0 = m_GraphInfo.Points[0];
						PointF pt4 = m_GraphInfo.Points[4];

						CalcMoveEdgeX(ref pt, ref pt0, ref pt4);


						m_GraphInfo.Points[0] = pt0;
						m_GraphInfo.Points[4] = pt4;

						CalcInterpolationPoint();
						TimeStamp.Modify();
						bMove = true;
					}
						break;
				}
			}
			
			return bMove;
		}

		/// <summary>
		/// Shifts the line through pt0 and pt1 vertically, keeping its slope, until it passes
		/// through pt; only Y values change. Example: pt0 (100, 50), pt1 (0, 40), pt (50, 70):
		/// slope 0.1, offset 65, so pt0.Y becomes 75 and pt1.Y becomes 65.
		/// </summary>
		private void CalcMoveEdgeY(ref Point pt, ref PointF pt0, ref PointF pt1)
		{
			if(pt0.X-pt1.X!=0)
			{
				float dbHelpK = (float)(pt0.Y- pt1.Y)/(float)(pt0.X- pt1.X);
				float dbHelpB = (float)(pt.Y) - dbHelpK* pt.X;

				pt0.Y=(float)(dbHelpK*pt0.X+dbHelpB);
				pt1.Y=(float)(dbHelpK*pt1.X+dbHelpB);
			}
			else
			{
				pt0.Y=(float)(pt.Y);
				pt1.Y=(float)(pt.Y);
			}

			// Each end is clamped to the stored top and bottom bounds on its own, so a sloped edge
			// whose end hits a bound loses its original slope.
			if(pt0.Y>m_fBottom)
			{
				pt0.Y=m_fBottom;
			}
			if(pt0.Y<m_fTop)
			{
				pt0.Y=m_fTop;
			}
			if(pt1.Y>m_fBottom)
			{
				pt1.Y=m_fBottom;
			}
			if(pt1.Y<m_fTop)
			{
				pt1.Y=m_fTop;
			}

		}

		/// <summary>
		/// Mirror of CalcMoveEdgeY with the axes swapped: the line is treated as X as a function of
		/// Y and shifted sideways through pt, keeping its inverse slope. When both points share a
		/// Y, both simply take pt.X, and both ends are then clamped to the left and right bounds.
		/// </summary>
		private void CalcMoveEdgeX(ref Point pt, ref PointF pt0, ref PointF pt1)
		{
			if(pt0.Y-pt1.Y!=0)
			{
				float dbHelpK = (float)(pt0.X- pt1.X)/(float)(pt0.Y- pt1.Y);
				float dbHelpB = (float)(pt.X) - dbHelpK* pt.Y;

				pt0.X=(float)(dbHelpK*pt0.Y+dbHelpB);
				pt1.X=(float)(dbHelpK*pt1.Y+dbHelpB);
			}
			else
			{
				pt0.X=(float)(pt.X);
				pt1.X=(float)(pt.X);
			}

			if(pt0.X>m_fRight)
			{
				pt0.X=m_fRight;
			}
			if(pt0.X<m_fLeft)
			{
				pt0.X=m_fLeft;
			}
			if(pt1.X>m_fRight)
			{
				pt1.X=m_fRight;
			}
			if(pt1.X<m_fLeft)
			{
				pt1.X=m_fLeft;
			}

		}

		/// <summary>
		/// Places the four labels in the corners of drawBound, each 4 pixels from the edges: 0
		/// top-right, 1 top-left, 2 bottom-left and 3 bottom-right. Each text is first cut to the
		/// bound width minus 8 and then measured, so right- and bottom-aligned labels are offset by
		/// their cut size and not by their full size.
		/// </summary>
		public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
        {
            RectangleF drawBoundTmp=drawBound;
            SizeF textBound;
            Int32 nBound = 4;

            // Near/near alignment is set on a typographic format used only for measuring here; it
            // is disposed at the end.
            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Alignment = StringAlignment.Near;

            String textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
                m_GraphInfo.GetGraphTextFont(0),
                stringFormat,
                (Int32)drawBound.Width - 2 * nBound,
                graphics,
                false);
            // Measures with a 1024-pixel layout width; only the width matters for label 0, whose X
            // is measured back from the right edge.
            textBound = graphics.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(0), 1024, stringFormat);
            m_GraphInfo.SetGraphTextPosition(0, 
                new PointF(drawBoundTmp.Right - textBound.Width - nBound, 
                    drawBoundTmp.Top + nBound));

            textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                m_GraphInfo.GetGraphTextFont(1),
                stringFormat,
                (Int32)drawBound.Width - 2 * nBound,
                graphics,
                true);
            textBound = graphics.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(1), 1024, stringFormat);
            m_GraphInfo.SetGraphTextPosition(1, new PointF(drawBoundTmp.Left + nBound, drawBoundTmp.Top + nBound));

            textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                m_GraphInfo.GetGraphTextFont(2),
                stringFormat,
                (Int32)drawBound.Width - 2 * nBound,
                graphics,
                true);
            textBound = graphics.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(2), 1024, stringFormat);
            // Label 2 uses only the measured height, to sit 4 pixels above the bottom edge.
            m_GraphInfo.SetGraphTextPosition(2, new PointF(drawBoundTmp.Left + nBound, drawBoundTmp.Bottom - textBound.Height - nBound));

            textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                m_GraphInfo.GetGraphTextFont(3),
                stringFormat,
                (Int32)drawBound.Width - 2 * nBound,
                graphics,
                false);
            textBound = graphics.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(3), 1024, stringFormat);
            m_GraphInfo.SetGraphTextPosition(3, new PointF (drawBoundTmp.Right - textBound.Width - nBound, 
                drawBoundTmp.Bottom - textBound.Height - nBound));
            stringFormat.Dispose();
        }

        /// <summary>
        /// Draws the graph and its labels into rectPlot with selection styling turned off, then
        /// restores the Select flag. DrawGraph also stores rectPlot's inset as the bounds that
        /// later moves clamp against.
        /// </summary>
        public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
        {
            Boolean bSelect = Select;
            Select = false;
            DrawGraph(g, rectPlot, rectPlot);
            DrawTextInRect(g, rectPlot);
            Select = bSelect;
        }

        /// <summary>
        /// Returns one flag per corner label telling whether that label should be drawn for rect;
        /// which rule applies depends on the number of points in the list.
        /// </summary>
        private Boolean[] QuadVisualStateInRect(RectangleF rect)
        {
            List<PointF> ptsTmp = m_GraphInfo.Points;
            PointF ptCenter = ptsTmp[0];

            int nQuadCount = 4;
            Boolean[] boolVisualInRect = new Boolean[nQuadCount];

            //中心点调用
            if (rect.Contains(ptCenter))
            {
                boolVisualInRect[0] = true;
                boolVisualInRect[1] = true;
                boolVisualInRect[2] = true;
                boolVisualInRect[3] = true;
                return boolVisualInRect;
            }

            //尚无采样点调用
            if (m_GraphInfo.Points.Count < 5)
            {
                boolVisualInRect[0] = true;
                boolVisualInRect[1] = true;
                boolVisualInRect[2] = true;
                boolVisualInRect[3] = true;
            }
            //动态采样的时候调用
            else if (m_GraphInfo.Points.Count == 5)
            {
                // With exactly five points, each arm endpoint inside rect turns on the two labels
                // beside that arm: left (1) gives labels 1 and 2, right (2) gives 0 and 3, top (3)
                // gives 0 and 1, and bottom (4) gives 2 and 3.
                for (int i = 1; i <= 4; i++)
                {
                    PointF pt = ptsTmp[i];
                    if (rect.Contains(pt))
                    {
                        switch (i)
                        {
                            case 1:
                                {
                                    boolVisualInRect[1] = true;
                                    boolVisualInRect[2] = true;
                                }
                                break;
                            case 2:
                                {
                                    boolVisualInRect[0] = true;
                                    boolVisualInRect[3] = true;
                                }
                                break;
                            case 3:
                                {
                                    boolVisualInRect[0] = true;
                                    boolVisualInRect[1] = true;
                                }
                                break;
                            case 4:
                                {
                                    boolVisualInRect[2] = true;
                                    boolVisualInRect[3] = true;
                                }
                                break;
                        }
                    }
                }
            }
            //最终输出结果调用
            else if (m_GraphInfo.Points.Count == 19)
            {
                // With 19 points and the center diagonally outside rect, one label turns on, in
                // the corner facing the cross quadrant that reaches into rect; for example, a
                // center below and to the left (X < Left, Y > Bottom, with Y growing downward)
                // gives label 0, top-right. A center only beside, above or below rect turns on no
                // label.
                if (rect.Contains(ptCenter))
                {
                    boolVisualInRect[0] = true;
                    boolVisualInRect[1] = true;
                    boolVisualInRect[2] = true;
                    boolVisualInRect[3] = true;
                }
                else if (ptCenter.X < rect.Left && ptCenter.Y > rect.Bottom)
                {
                    boolVisualInRect[0] = true;
                }
                else if (ptCenter.X > rect.Right && ptCenter.Y > rect.Bottom)
                {
                    boolVisualInRect[1] = true;
                }
                else if (ptCenter.X > rect.Right && ptCenter.Y < rect.Top)
                {
                    boolVisualInRect[2] = true;
                }
                else if (ptCenter.X < rect.Left && ptCenter.Y < rect.Top)
                {
                    boolVisualInRect[3] = true;
                }
            }
            //交互调用
            else
            {
                // For other counts, entries 15 to 18 are read as (start, count) pairs; a nonzero
                // count turns on the same label pairs as the five-point rule for arms 1 to 4.
                int nCurveBeginCount = 14;
                for (int i = 1; i <= 4; i++)
                {
                    PointF pointdeal = ptsTmp[nCurveBeginCount + i];
                    if (pointdeal.Y != 0)
                    {
                        switch (i)
                        {
                            case 1:
                                {
                                    boolVisualInRect[1] = true;
                                    boolVisualInRect[2] = true;
                                }
                                break;
                            case 2:
                                {
                                    boolVisualInRect[0] = true;
                                    boolVisualInRect[3] = true;
                                }
                                break;
                            case 3:
                                {
                                    boolVisualInRect[0] = true;
                                    boolVisualInRect[1] = true;
                                }
                                break;
                            case 4:
                                {
                                    boolVisualInRect[2] = true;
                                    boolVisualInRect[3] = true;
                                }
                                break;
                        }
                    }
                }
            }
            return boolVisualInRect;
        }
        /// <summary>
        /// Draws the visible labels straight into rectPlot without storing positions, using the
        /// same corner layout and cutting rules as FindTextPosition. Each label gets a background
        /// fill and then its text in its own draw color, with a brush created and disposed per
        /// label.
        /// </summary>
        public override void DrawTextInRect(Graphics g, RectangleF rectPlot)
        {
            RectangleF drawBoundTmp = rectPlot;

            Int32 nBound = 4;

            Boolean[] boolVisualInRect = QuadVisualStateInRect(rectPlot);

            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Alignment = StringAlignment.Near;

            if (boolVisualInRect[0])
            {
                String textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
                m_GraphInfo.GetGraphTextFont(0),
                stringFormat,
                (Int32)rectPlot.Width - 2 * nBound,
                g,
                false);
                SizeF textBound = g.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(0), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
                // The text rectangle is one pixel wider and taller than the measured size.
                RectangleF textRect = new RectangleF(drawBoundTmp.Right - textBound.Width - nBound,
                    drawBoundTmp.Top + nBound, textBound.Width + 1, textBound.Height + 1);
                g.FillRectangle(GraphText.BrushTextBackGround, textRect);
                g.DrawString(textCut, m_GraphInfo.GraphTextInfos[0].TextFont, brush, textRect, stringFormat);
                brush.Dispose();
            }

            if (boolVisualInRect[1])
            {
                String textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                m_GraphInfo.GetGraphTextFont(1),
                stringFormat,
                (Int32)rectPlot.Width - 2 * nBound,
                g,
                true);
                SizeF textBound = g.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(1), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
                RectangleF textRect = new RectangleF(drawBoundTmp.Left + nBound,
                    drawBoundTmp.Top + nBound, textBound.Width + 1, textBound.Height + 1);
                g.FillRectangle(GraphText.BrushTextBackGround, textRect);
                g.DrawString(textCut, m_GraphInfo.GraphTextInfos[1].TextFont, brush, textRect, stringFormat);
                brush.Dispose();
            }

            if (boolVisualInRect[2])
            {
                String textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                m_GraphInfo.GetGraphTextFont(2),
                stringFormat,
                (Int32)rectPlot.Width - 2 * nBound,
                g,
                true);
                SizeF textBound = g.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(2), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[2].TextDrawColor);
                RectangleF textRect = new RectangleF(drawBoundTmp.Left + nBound,
                    drawBoundTmp.Bottom - textBound.Height - nBound, textBound.Width + 1, textBound.Height + 1);
                g.FillRectangle(GraphText.BrushTextBackGround, textRect);
                g.DrawString(textCut, m_GraphInfo.GraphTextInfos[2].TextFont, brush, textRect, stringFormat);
                brush.Dispose();
            }

            if (boolVisualInRect[3])
            {
                String textCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                m_GraphInfo.GetGraphTextFont(3),
                stringFormat,
                (Int32)rectPlot.Width - 2 * nBound,
                g,
                false);
                SizeF textBound = g.MeasureString(textCut, m_GraphInfo.GetGraphTextFont(3), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[3].TextDrawColor);
                RectangleF textRect = new RectangleF(drawBoundTmp.Right - textBound.Width - nBound,
                    drawBoundTmp.Bottom - textBound.Height - nBound, textBound.Width + 1, textBound.Height + 1);
                g.FillRectangle(GraphText.BrushTextBackGround, textRect);
                g.DrawString(textCut, m_GraphInfo.GraphTextInfos[3].TextFont, brush, textRect, stringFormat);
                brush.Dispose();
            }
            stringFormat.Dispose();
        }

        /// <summary>
        /// Moves control point idx toward pt. IsPointCanMove can veto the move, and -1 does
        /// nothing; otherwise pt is clamped into the stored bounds first, and any interpolation is
        /// dropped after the move.
        /// </summary>
        public override Boolean MovePointNear(Point pt, Int32 idx)
        {
            bool bMove = false;

            if (!IsPointCanMove(idx, pt))
                return bMove;

            if (idx != -1)
            {
                MakeValidPoint(ref pt);

                PointF pt0 = m_GraphInfo.Points[0];

                PointF pt1 = m_GraphInfo.Points[1];
                PointF pt2 = m_GraphInfo.Points[2];

                PointF pt3 = m_GraphInfo.Points[3];
                PointF pt4 = m_GraphInfo.Points[4];

                switch (idx)
                {
                    case 0:
                        {
                            // CalcMoveEdgeX/Y rewrite their center argument, so ptCenter is reset
                            // to the old center before each arm; only each arm's endpoint result
                            // is kept.
                            PointF ptCenter = pt0;
                            CalcMoveEdgeY(ref pt, ref ptCenter, ref pt1);

                            // CalcMoveEdgeY leaves X alone, so this puts the left endpoint 3
                            // pixels outside the left bound unless it lies exactly on it; the
                            // other three arms do the same on their own sides.
                            if (pt1.X != m_fLeft)
                            {
                                pt1.X = m_fLeft - 3;
                            }

                            ptCenter = pt0;
                            CalcMoveEdgeY(ref pt, ref ptCenter, ref pt2);

                            if (pt2.X != m_fRight)
                            {
                                pt2.X = m_fRight + 3;
                            }

                            ptCenter = pt0;
                            CalcMoveEdgeX(ref pt, ref ptCenter, ref pt3);

                            if (pt3.Y != m_fTop)
                            {
                                pt3.Y = m_fTop - 3;
                            }

                            ptCenter = pt0;
                            CalcMoveEdgeX(ref pt, ref ptCenter, ref pt4);

                            if (pt4.Y != m_fBottom)
                            {
                                pt4.Y = m_fBottom + 3;
                            }

                            // The center becomes the clamped pt itself, so every arm still starts
                            // at the center after the move.
                            m_GraphInfo.Points[0] = pt;
                            m_GraphInfo.Points[1] = pt1;
                            m_GraphInfo.Points[2] = pt2;
                            m_GraphInfo.Points[3] = pt3;
                            m_GraphInfo.Points[4] = pt4;

                            CalcInterpolationPoint();
                            TimeStamp.Modify();
                            bMove = true;
                        }
                        break;
                    case 1:
                        {
                            // The left endpoint is always put 3 pixels left of the bound at the
                            // pointer's Y, and then MakeValidPointY keeps it clear of the top and
                            // bottom endpoints.
                            PointF ptLeft = new PointF(m_fLeft - 3, pt.Y);
                            MakeValidPointY(ref ptLeft, pt3, pt4);

                            m_GraphInfo.Points[idx] = ptLeft;

                            CalcInterpolationPoint();
                            TimeStamp.Modify();
                            bMove = true;
                        }
                        break;
                    case 2:
                        {
                            PointF ptRight = new PointF(m_fRight + 3, pt.Y);
                            MakeValidPointY(ref ptRight, pt3, pt4);

                            m_GraphInfo.Points[idx] = ptRight;

                            CalcInterpolationPoint();
                            TimeStamp.Modify();
                            bMove = true;
                        }
                        break;
                    case 3:
                        {
                            // The top endpoint is always put 3 pixels above the bound at the
                            // pointer's X, and then MakeValidPointX keeps it clear of the left and
                            // right endpoints.
                            PointF ptTop = new PointF(pt.X, m_fTop - 3);
                            MakeValidPointX(ref ptTop, pt1, pt2);

                            m_GraphInfo.Points[idx] = ptTop;

                            CalcInterpolationPoint();
                            TimeStamp.Modify();
                            bMove = true;
                        }
                        break;
                    case 4:
                        {
                            PointF ptDown = new PointF(pt.X, m_fBottom + 3);
                            MakeValidPointX(ref ptDown, pt1, pt2);

                            m_GraphInfo.Points[idx] = ptDown;

                            CalcInterpolationPoint();
                            TimeStamp.Modify();
                            bMove = true;
                        }
                        break;
                }
            }
            return bMove;
        }

        /// <summary>
        /// Clamps an integer point into the stored bounds, truncating the float bound; for example,
        /// a right bound of 396.5 clamps X to 396.
        /// </summary>
        private void MakeValidPoint(ref Point pt)
        {
            if (pt.X > m_fRight)
            {
                pt.X = (Int32)(m_fRight);
            }
            if (pt.X < m_fLeft)
            {
                pt.X = (Int32)(m_fLeft);
            }
            if (pt.Y > m_fBottom)
            {
                pt.Y = (Int32)(m_fBottom);
            }
            if (pt.Y < m_fTop)
            {
                pt.Y = (Int32)(m_fTop);
            }
        }

        /// <summary>
        /// Only when pt shares its X exactly with the top or bottom endpoint, its Y is kept at
        /// least 3 below the top endpoint or at least 3 above the bottom one; any other X leaves pt
        /// unchanged.
        /// </summary>
        private void MakeValidPointY(ref PointF pt, PointF pt3, PointF pt4)
        {
            if (pt.X == pt3.X)
            {
                float fTop = pt3.Y + 3;
                if (pt.Y < fTop)
                    pt.Y = fTop;
            }
            if (pt.X == pt4.X)
            {
                float fBottom = pt4.Y - 3;
                if (pt.Y > fBottom)
                    pt.Y = fBottom;
            }
        }

        /// <summary>
        /// Only when pt shares its Y exactly with the left or right endpoint, its X is kept at
        /// least 3 right of the left endpoint or at least 3 left of the right one.
        /// </summary>
        private void MakeValidPointX(ref PointF pt, PointF pt1, PointF pt2)
        {
            if (pt.Y == pt1.Y)
            {
                float fLeft = pt1.X + 3;
                if (pt.X < fLeft)
                    pt.X = fLeft;
            }
            if (pt.Y == pt2.Y)
            {
                float fRight = pt2.X - 3;
                if (pt.X > fRight)
                    pt.X = fRight;
            }
        }

        /// <summary>
        /// Computes nothing: it drops every point after the five control points and always returns
        /// true.
        /// </summary>
        public override Boolean CalcInterpolationPoint()
        {
            DeleteInterpolation();
            return true;
        }

        #region//realize line interpolation

        /// <summary>
        /// 直线插值, 将图形的轮廓设置为插值的直线
        /// </summary>
        public override Boolean Interpolation()
        {
            // Counts the points that are not interpolated, using the count left by the previous
            // run, so a repeated call rebuilds from the same base points.
            Int32 nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;

            List<PointF> ptsUnInterpolation = new List<System.Drawing.PointF>(nPointCount);
            for (Int32 idxPt = 0; idxPt < nPointCount; idxPt++)
            {
                ptsUnInterpolation.Add(m_GraphInfo.Points[idxPt]);
            }
            // The list is rebuilt from the base points alone, which discards any earlier
            // interpolation.
            m_GraphInfo.Points.Clear();
            m_GraphInfo.Points.AddRange(ptsUnInterpolation);

            // Four zeroed placeholders follow the base points; later (start, count) entries
            // overwrite them.
            for (int i = 0; i < 4; i++)
            {
                m_GraphInfo.Points.Add(new PointF(0, 0));
            }

            PointF ptCenter = m_GraphInfo.Points[0];

            //计算各条线的分割分割集
            for (Int32 idxPtMid = 1; idxPtMid < nPointCount; idxPtMid++)
            {
                // Each base point after the center gets a run appended at the end of the list: the
                // center, evenly spaced steps, and then the endpoint.
                Int32 nIndexStart = m_GraphInfo.Points.Count;

                PointF ptEnd = m_GraphInfo.Points[idxPtMid];
                m_GraphInfo.Points.Add(ptCenter);

                Single fStep = GetDisStep(ptCenter, ptEnd);
                Single fActuralDis = GraphObject.Distance(ptCenter, ptEnd);
                PointF ptCurStep = new PointF(ptCenter.X, ptCenter.Y);
                PointF sizeLen = ptEnd - new SizeF(ptCenter);
                SizeF sizeInterval = new SizeF(sizeLen);

                if (fActuralDis > fStep)
                {
                    // Example: distance 100 and step 30 give 3 intervals, so two intermediate
                    // points are added at about 33.3 and 66.7 of the way, and the run holds 4
                    // points. When the distance is at or below the step, the run is just the
                    // center and the endpoint.
                    Int32 nInterval = (Int32)(fActuralDis / fStep);

                    sizeInterval.Width = sizeLen.X / nInterval;
                    sizeInterval.Height = sizeLen.Y / nInterval;

                    for (int i = 0; i < nInterval - 1; i++)
                    {
                        ptCurStep += sizeInterval;
                        m_GraphInfo.Points.Add(ptCurStep);
                    }
                }

                m_GraphInfo.Points.Add(ptEnd);

                Int32 nIndexEnd = m_GraphInfo.Points.Count;

                // The run's start index and length are stored as X and Y of a PointF at index
                // idxPtMid + nPointCount - 1; with five base points, that fills the placeholders
                // at 5 to 8.
                m_GraphInfo.Points[idxPtMid + nPointCount - 1] = new PointF(nIndexStart, nIndexEnd - nIndexStart);
            }
            // Everything after the base points, placeholders included, counts as interpolated.
            m_GraphInfo.PointCountInterpolation = m_GraphInfo.Points.Count - nPointCount;
            return true;
        }
        #endregion//realize line interpolation

        /// <summary>
        /// 清除插值线
        /// </summary>
        public Boolean DeleteInterpolation()
        {
            // Keeps the first five points, which are the center and the four arm endpoints, and
            // removes nothing when the list has five or fewer; the interpolated count is reset to
            // 0 either way.
            Int32 nPointCountNoIntepolation = 5;
            Int32 nPointsCount = m_GraphInfo.Points.Count;
            if (nPointsCount > nPointCountNoIntepolation)
            {
                m_GraphInfo.Points.RemoveRange(nPointCountNoIntepolation, nPointsCount - nPointCountNoIntepolation);
            }
            m_GraphInfo.PointCountInterpolation = 0;
            return true;
        }

        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            Boolean blCompare = true;

            // Graphs with different point counts are never equal. Only the first 15 points, or
            // all of them when there are fewer, are compared.
            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {
                blCompare = false;
                return blCompare;
            }

            // PointF comparison checks X and Y exactly, so any difference, even a fractional one,
            // makes the graphs unequal, and the first mismatch ends the loop.
            for (int i = 0; i < Math.Min(15, this.GraphInfo.Points.Count); i++)
            {
                if (this.GraphInfo.Points[i] != compareGraph.GraphInfo.Points[i])
                {
                    blCompare = false;
                    break;
                }
            }
            return blCompare;
        }
    }
}
