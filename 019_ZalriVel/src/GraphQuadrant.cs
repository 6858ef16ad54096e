/*
 * Draws a crosshair through the single point in m_GraphInfo.Points[0], with up to four labels
 * placed in the corners of the plot, and lets the user drag either line. The constructor binds
 * four GraphText drawers to the four GraphTextInfo objects of m_GraphInfo, so the same objects
 * receive the positions set here and the sizes set inside GraphText.Draw. DrawGraph and DrawText
 * paint onto the live chart. DrawGraphInRect and DrawTextInRect paint lines and labels straight
 * into a given rectangle. IsNearEdge records which line is under the cursor, and MoveEdgeNear then
 * moves that line by the recorded index.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using ZalriVel;

namespace ZalriVel
{
    /// <summary>
    /// Label index i belongs to a fixed corner: 0 upper right, 1 upper left, 2 lower left, 3 lower
    /// right. FindTextPosition, DrawTextInRect and QuadVisualStateInRect all use this mapping.
    /// </summary>
    internal class GraphQuadrant : GraphObject
    {
        public GraphQuadrant()
        {
            // The count is fixed at four because the rest of the class indexes labels 0 to 3
            // directly. ConstructText gets the same count, so GraphTextInfos has one entry for
            // each drawer bound below.
            int iTextCount = 4;
            m_GraphInfo.ConstructText(iTextCount);
            m_GraphTexts = new GraphText[iTextCount];

            for (int i = 0; i < iTextCount; ++i)
            {
                m_GraphTexts[i] = new GraphText();
                // Each GraphText holds the same GraphTextInfo instance, not a copy, so sizes that
                // GraphText.Draw writes back are visible through m_GraphInfo.
                m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
            }
        }

        /// <summary>
        /// Needs exactly one point, the crossing of the two lines; with more points nothing is
        /// drawn. Each line spans the whole drawBound. A line is drawn only when the crossing lies
        /// strictly inside inflateBound on that line's axis, so a crossing left of the view still
        /// shows its horizontal line.
        /// </summary>
        public override void DrawGraph(Graphics graphics,RectangleF drawBound, RectangleF inflateBound)
        { 
            if (m_GraphInfo.Points.Count > 1)
            {
                return;
            }

            float fLeft = drawBound.Left;
            float fTop = drawBound.Top;
            float fRight = drawBound.Right;
            float fBottom = drawBound.Bottom;
           
            PointF[] ptVertical = new PointF[2];
            PointF[] ptHorizontal = new PointF[2];
            // Points[0] is read without a count check, so the list must already hold one point
            // when drawing starts.
            PointF point = m_GraphInfo.Points[0];
            ptVertical[0].X = point.X;
            ptVertical[0].Y = fTop;
            ptVertical[1].X = point.X;
            ptVertical[1].Y = fBottom;
            ptHorizontal[0].X = fLeft;
            ptHorizontal[0].Y = point.Y;
            ptHorizontal[1].X = fRight;
            ptHorizontal[1].Y = point.Y;

            float width = 1.0f;
            //펜 객체 생성
            Pen myPen;         
            myPen = new Pen(m_GraphInfo.GraphColor, width);
            //선택 시 점선으로 그림
            if (Select)
            {
                // When the object is selected, both lines become dashed, with 5 px drawn and a 5
                // px gap.
                myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                myPen.DashPattern = new float[] { 5.0F, 5.0F };
            }          
            //수직선 그림
            if (point.X > inflateBound.Left && point.X < inflateBound.Right)
            {
                graphics.DrawLines(myPen, ptVertical);
            }
            //수평선 그림
            if (point.Y > inflateBound.Top && point.Y < inflateBound.Bottom)
            {
                graphics.DrawLines(myPen, ptHorizontal);
            }
            //사용한 펜 객체 소멸
            myPen.Dispose();
        }

        //텍스트 그림
        public override void DrawText(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {            
            //그림 텍스트 위치
            bool isSetTextPosition = false;
            // incountRectSize reserves 4 px on each side, so a label may use drawBound.Width minus
            // 8 px, which is 292 px on a 300 px plot. The right-hand labels 0 and 3 are trimmed
            // from the front so the end of their text stays near the right edge. The left-hand
            // labels 1 and 2 are trimmed from the back.
            float incountRectSize = 4;
            //텍스트 자동 배치 모드일 때에만 실행
            if (m_GraphInfo.NamePositionUserDefine == false)
            {
                    //텍스트 위치 찾기
                    FindTextPosition(graphics, drawBound);
                
            }
            else if(UpdateNamePositionUserDefined(graphics, ref drawBound, ref isSetTextPosition)==false)
            {
                // UpdateNamePositionUserDefined may change drawBound and set isSetTextPosition
                // through ref. When it returns false, no label is drawn in this pass.
                return;
            }

            //어느 사분면에 텍스트를 출력할지 확인
            bool[] quadState = QuadVisualStateInRect(drawBound);
            //텍스트 개수만큼 반복
            for (int i = 0; i < m_GraphInfo.GraphTextCount; ++i)
            {
                // Unless the user-defined path has already placed the labels, each label's display
                // rectangle is reset from its TextRectangle on every pass.
                if (isSetTextPosition == false)
                {
                    m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
                }
                //텍스트를 보여줘야하는 상태가 true이면
                if (quadState[i])
                {
                    //우측정렬이 필요한 텍스트들에 대해서
                    if (i == 0 || i == 3)
                    {
                        //잘라서 우측정렬
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * (int)incountRectSize, false);
                    }
                    else
                    {
                        //잘라서 좌측정렬
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * (int)incountRectSize, true);
                    }
                }
            }
        }

        /// <summary>
        /// Tests the cursor against one quadrant around the crossing, with inclusive bounds. A
        /// point on a line therefore belongs to two quadrants, and the crossing belongs to all
        /// four. Case 0 needs both X and Y at least the crossing's values, case 2 needs both at
        /// most, and cases 1 and 3 mix the two. Any index outside 0 to 3 returns false.
        /// </summary>
        public override bool IsPointInGraph(Point pt, int indexPart)
        {
            bool result = false;
            PointF ptQuadInfo = m_GraphInfo.Points[0];
            switch (indexPart)
            {
                case 0:  //1사분면
                    {
                        if (pt.X >= ptQuadInfo.X &&
                             pt.Y >= ptQuadInfo.Y)
                        {
                            result = true;
                        }            
                        break;
                    }
                case 1: //2사분면                  
                    {
                        if (pt.X <= ptQuadInfo.X && pt.Y >= ptQuadInfo.Y)
                        {
                            result = true;
                        }            
                        break;
                    }
                case 2://3사분면
                    {
                        if (pt.X <= ptQuadInfo.X && pt.Y <= ptQuadInfo.Y)
                        {
                            result = true;
                        }            
                        break;
                    }
                case 3://4사분면
                    {
                        if (pt.X >= ptQuadInfo.X &&
                            pt.Y <= ptQuadInfo.Y)
                        {
                            result = true;
                        }            
                        break;
                    }
            }           
            return result;
        }
       
        //항상 true
        public override bool IsGraphVisible(Point pt)
        {
            // Visibility never depends on the cursor position for this object.
            return true;
        }       

        /// <summary>
        /// The vertical line is checked first, so near the crossing index 0 wins. Bounds are
        /// exclusive: with nDistance 3 and crossing X 100, cursor X must be 98 to 102. The stored
        /// IndexNearEdge is the index MoveEdgeNear expects: 0 moves X, 1 moves Y, and -1 means no
        /// line is near.
        /// </summary>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            PointF ptPoint = m_GraphInfo.Points[0];
            if (pt.X > ptPoint.X - nDistance && pt.X < ptPoint.X + nDistance)
            {
                IndexNearEdge = 0;
                return true;
            }
            else if (pt.Y > ptPoint.Y - nDistance && pt.Y < ptPoint.Y + nDistance)
            {
                IndexNearEdge = 1;
                return true;
            }
            else
            {
                IndexNearEdge = -1;
                return false;
            }
        }
       
        public override bool IsNearText(Point pt, int nDistance)
        {
            // No label ever counts as near the cursor for this object.
            return false;
        }
        //이행검사 선은 삭제나 점추가가 불가능
        //GraphMode_Transition의 Addition, Delete 호출 불가
        public override bool IsCanAdd()
        {
            // The crosshair always keeps its single point, so adding a point is refused, and
            // deleting one is refused below.
            return false;
        }

        public override bool IsCanDelete()
        {
            return false;
        }
       

        /// <summary>
        /// 꼭짓점 선택(mouseBtnDown)시 해당 꼭짓점을 이동시켜주는 메소드
        /// </summary>
        public override bool MoveEdgeNear(Point pt, int idxEdge)
        {
            // idxEdge comes from IsNearEdge; -1 means no line was hit, and nothing changes.
            if (idxEdge == -1)
            {
                return false;
            }

            // PointF is a struct, so this local is a copy, and the list entry changes only when
            // the copy is written back below.
            PointF ptPointDraw = m_GraphInfo.Points[0];

            switch (idxEdge)
            {
                case 0:
                    ptPointDraw.X = pt.X;
                    break;
                case 1:
                    ptPointDraw.Y = pt.Y;
                    break;
            }
            //수정 완료된 정보를 다시 넣어줌
            m_GraphInfo.Points[0] = ptPointDraw;
            // TimeStamp.Modify is called only after the moved point has been stored.
            TimeStamp.Modify();
            return true;
        }

        /// <summary>
        /// 텍스트 위치 찾기
        /// </summary>
        public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
        {
            // 그려지는 부분 아래로 텍스트 보여주기 오프셋
            RectangleF rectPlot = drawBound;
            // Labels are inset 4 px from the plot corners and trimmed to drawBound.Width minus 8
            // px. Only the trimmed text is measured, so right and bottom labels are placed by
            // their shown size. For a plot at X 0 that is 300 px wide, a 60 px label 0 starts at
            // 300 - 60 - 4 = 236.
            float fTextWriteOffset = 4;
            SizeF textSize;
            // 리스트 자동 배치 제어 부분
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            // GenericTypographic is cloned before its alignment is changed, so the shared static
            // format stays untouched. Its typographic measuring adds no extra padding, so measured
            // widths match the placed text.
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            string strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
                                                                         m_GraphInfo.GetGraphTextFont(0),
                                                                         format,
                                                                         (int)drawBound.Width - 2 * (int)fTextWriteOffset,
                                                                         graphics,
                                                                         false);
            // MeasureString is given a 1024 px layout width, so text wider than that would be
            // measured as wrapped.
            textSize = graphics.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(0), 1024, format);
            m_GraphInfo.SetGraphTextPosition(0, new PointF(rectPlot.Right - textSize.Width - fTextWriteOffset,
                                                                     rectPlot.Top + fTextWriteOffset));
            // Left-hand labels use the default cutRight and lose characters from their end; labels
            // 0 and 3 pass false and lose them from their start.
            strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                                                                        m_GraphInfo.GetGraphTextFont(1),
                                                                        format,
                                                                        (int)drawBound.Width - 2 * (int)fTextWriteOffset,
                                                                        graphics);
            textSize = graphics.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(1), 1024, format);
            m_GraphInfo.SetGraphTextPosition(1, new PointF(rectPlot.Left + fTextWriteOffset,
                                                                     rectPlot.Top + fTextWriteOffset));
            strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                                                                        m_GraphInfo.GetGraphTextFont(2),
                                                                        format,
                                                                        (int)drawBound.Width - 2 * (int)fTextWriteOffset,
                                                                        graphics);
            textSize = graphics.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(2), 1024, format);
            // Bottom labels are raised by their measured height, so the text ends 4 px above the
            // bottom edge.
            m_GraphInfo.SetGraphTextPosition(2, new PointF(rectPlot.Left + fTextWriteOffset,
                                                                     rectPlot.Bottom - textSize.Height - fTextWriteOffset));
            strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                                                                        m_GraphInfo.GetGraphTextFont(3),
                                                                        format,
                                                                        (int)drawBound.Width - 2 * (int)fTextWriteOffset,
                                                                        graphics,
                                                                        false);
            textSize = graphics.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(3), 1024, format);
            m_GraphInfo.SetGraphTextPosition(3, new PointF(rectPlot.Right - textSize.Width - fTextWriteOffset,
                                                                     rectPlot.Bottom - textSize.Height - fTextWriteOffset));
            format.Dispose();
        }

        /// <summary>
        /// Draws the crosshair and its labels into rectPlot in one call, always with a solid pen
        /// regardless of selection. Unlike DrawGraph, it stops only on an empty point list. Each
        /// line is drawn only when the crossing lies strictly between rectPlot's edges on that
        /// line's axis, and the line itself runs between rectPlot's edges.
        /// </summary>
        public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
        {
            if (m_GraphInfo.Points.Count < 1)
                return;
            float fLeft = rectPlot.Left;
            float fTop = rectPlot.Top;
            float fRight = rectPlot.Right;
            float fBottom = rectPlot.Bottom;

            PointF[] ptVertical = new PointF[2];
            PointF[] ptHorizontal = new PointF[2];
            PointF point = m_GraphInfo.Points[0];
            float width = 1.0f;
            //펜 객체 생성
            Pen myPen;
            myPen = new Pen(m_GraphInfo.GraphColor, width);

            //수직 범위에 위치해 있다면
            if (point.X > rectPlot.Left && point.X < rectPlot.Right)
            {
                ptVertical[0].X = point.X;
                ptVertical[0].Y = fTop;
                ptVertical[1].X = point.X;
                ptVertical[1].Y = fBottom;

                //수직선 출력
                g.DrawLines(myPen, ptVertical);
            }
            //수평 범위에 위치해 있다면
            if (point.Y > rectPlot.Top && point.Y < rectPlot.Bottom)
            {
                ptHorizontal[0].X = fLeft;
                ptHorizontal[0].Y = point.Y;
                ptHorizontal[1].X = fRight;
                ptHorizontal[1].Y = point.Y;

                //수평선 출력
                g.DrawLines(myPen, ptHorizontal);
            }
                 
            
            myPen.Dispose();
            // Labels are drawn after the lines, so their filled backgrounds cover the lines where
            // they overlap.
            DrawTextInRect(g, rectPlot);
        }

        /// <summary>
        /// 어느 사분면에 텍스트를 표시할 것인지 처리하는 메소드
        /// </summary>
        /// <param name="rect">사분면을 구분하는데 쓰일 기준 사각형</param>
        /// <returns> 1~4: 1사분면부터 순서대로 참일때 true반환 </returns> 
        private bool[] QuadVisualStateInRect(RectangleF rect)
        {
            // A label is shown only where its quadrant has room inside rect. Lying right of the
            // left edge enables the left labels 1 and 2, and lying left of the right edge enables
            // the right labels 0 and 3. Lying above the top or below the bottom turns the upper or
            // lower pair back off. Edges are compared through Math.Abs(edge - 0.1). Example: rect
            // 0,0,200,100 with crossing 250,50 gives false, true, true, false.
            bool[] stateRet = new bool[4];
            PointF ptQuad = m_GraphInfo.Points[0];

            if (ptQuad.X > Math.Abs(rect.Left - 0.1))
            {
                stateRet[1] = true;
                stateRet[2] = true;
            }

            if (ptQuad.X < Math.Abs(rect.Right - 0.1))
            {
                stateRet[0] = true;
                stateRet[3] = true;
            }

            if (ptQuad.Y < Math.Abs(rect.Top - 0.1))
            {
                stateRet[0] = false;
                stateRet[1] = false;
            }

            if (ptQuad.Y > Math.Abs(rect.Bottom - 0.1))
            {
                stateRet[2] = false;
                stateRet[3] = false;
            }
            return stateRet;
        }

        /// <summary>
        /// Draws the visible labels straight onto g without the GraphText drawers, so TextRectangle
        /// and TextDisplayRect are left unchanged. Each label is trimmed as in FindTextPosition and
        /// placed 4 px inside its corner. It gets a background box one pixel wider and taller than
        /// its measured text. GetGraphTextFont supplies the font for trimming and measuring, and
        /// TextFont the font for drawing.
        /// </summary>
        public override void DrawTextInRect(Graphics g, RectangleF rectPlot)
        {
            // 그려지는 부분 아래로 텍스트 보여주기 오프셋
            RectangleF fRegion = rectPlot;
            float fTextWriteOffset = 4;
            SizeF textSize;
            // 리스트 자동 배치 제어 부분
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;

            bool[] quadState = QuadVisualStateInRect(rectPlot);


            if (quadState[0])
            {
                string strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
                                                                            m_GraphInfo.GetGraphTextFont(0),
                                                                            format,
                                                                            (int)rectPlot.Width - 2 * (int)fTextWriteOffset,
                                                                            g,
                                                                            false);
                textSize = g.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(0), 1024, format);
                Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
                //텍스트를 출력할 사각형
                RectangleF rtTextOut = new RectangleF(fRegion.Right - textSize.Width - fTextWriteOffset,
                                                                     fRegion.Top + fTextWriteOffset,
                                                                     textSize.Width + 1,
                                                                     textSize.Height + 1);
                //텍스트 배경 그리기
                g.FillRectangle(GraphText.BrushTextBackGround, rtTextOut);
                g.DrawString(strCut,
                            m_GraphInfo.GraphTextInfos[0].TextFont,
                            textBrush,
                            rtTextOut,
                            format);

                textBrush.Dispose();
            }

            if (quadState[1])
            {
                string strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                                                                            m_GraphInfo.GetGraphTextFont(1),
                                                                            format,
                                                                            (int)rectPlot.Width - 2 * (int)fTextWriteOffset,
                                                                            g);
                textSize = g.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(1), 1024, format);
                Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
                //텍스트를 출력할 사각형
                RectangleF rtTextOut = new RectangleF(fRegion.Left + fTextWriteOffset,
                                                                     fRegion.Top + fTextWriteOffset,
                                                                     textSize.Width + 1,
                                                                     textSize.Height + 1);
                //텍스트 배경 그리기
                g.FillRectangle(GraphText.BrushTextBackGround, rtTextOut);
                g.DrawString(strCut,
                            m_GraphInfo.GraphTextInfos[1].TextFont,
                            textBrush,
                            rtTextOut,
                            format);

                textBrush.Dispose();
            }

            if (quadState[2])
            {
                string strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                                                                            m_GraphInfo.GetGraphTextFont(2),
                                                                            format,
                                                                            (int)rectPlot.Width - 2 * (int)fTextWriteOffset,
                                                                            g);
                textSize = g.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(2), 1024, format);
                Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[2].TextDrawColor);
                //텍스트를 출력할 사각형
                RectangleF rtTextOut = new RectangleF(fRegion.Left + fTextWriteOffset,
                                                                     fRegion.Bottom - textSize.Height - fTextWriteOffset,
                                                                     textSize.Width + 1,
                                                                     textSize.Height + 1);
                //텍스트 배경 그리기
                g.FillRectangle(GraphText.BrushTextBackGround, rtTextOut);
                g.DrawString(strCut,
                            m_GraphInfo.GraphTextInfos[2].TextFont,
                            textBrush,
                            rtTextOut,
                            format);

                textBrush.Dispose();
            }

            if (quadState[3])
            {
                string strCut = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                                                                            m_GraphInfo.GetGraphTextFont(3),
                                                                            format,
                                                                            (int)rectPlot.Width - 2 * (int)fTextWriteOffset,
                                                                            g,
                                                                            false);
                textSize = g.MeasureString(strCut, m_GraphInfo.GetGraphTextFont(3), 1024, format);
                Brush textBrush = new SolidBrush(m_GraphInfo.GraphTextInfos[3].TextDrawColor);
                //텍스트를 출력할 사각형
                RectangleF rtTextOut = new RectangleF(fRegion.Right - textSize.Width - fTextWriteOffset,
                                                                     fRegion.Bottom - textSize.Height - fTextWriteOffset,
                                                                     textSize.Width + 1,
                                                                     textSize.Height + 1);
                //텍스트 배경 그리기
                g.FillRectangle(GraphText.BrushTextBackGround, rtTextOut);
                g.DrawString(strCut,
                            m_GraphInfo.GraphTextInfos[3].TextFont,
                            textBrush,
                            rtTextOut,
                            format);

                textBrush.Dispose();
            }
            // The one cloned format serves all four labels and is disposed only after the last one
            // is drawn.
            format.Dispose();
        }

        /// <summary>
        /// Only the crossing point is compared. When the point counts match, two crosshairs are
        /// equal only if Points[0] is exactly equal, with no tolerance.
        /// </summary>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool result = false;
            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
                return result;

            if (this.GraphInfo.Points[0] == compareGraph.GraphInfo.Points[0])
                result = true;

            return result;
        }
    }    
}
