/*
 * Draws a crosshair through the single point Points[0]: a vertical and a horizontal line spanning
 * the drawing bounds, which divide the plot into four regions that each carry a text label. The
 * constructor pairs four GraphText objects with the four GraphTextInfos entries. FindTextPosition
 * places those labels in the bound's corners, and DrawText or DrawTextInRect draws them, each
 * asking QuadVisualStateInRect which regions are on screen. Interaction runs through IsNearEdge,
 * which records in IndexNearEdge which line is under the cursor, followed by MoveEdgeNear, which
 * moves that line's coordinate. Adding and deleting points are both refused.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    /// <summary>
    /// 4분면, 4분할 툴 클래스
    /// </summary>
    class GraphQuadrant : GraphObject
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public GraphQuadrant()
        {
            // Four label slots are set up. ConstructText must create the GraphTextInfos entries
            // before the loop reads indexes 0 to 3.
            int nGraphId = 4;
            m_GraphInfo.ConstructText(nGraphId);

            m_GraphTexts = new GraphText[nGraphId];
            for (int i = 0; i < nGraphId; i++)
            {
                m_GraphTexts[i] = new GraphText();
                // Each GraphText is given the info at the same index, which lets DrawText pair
                // m_GraphTexts[i] with GraphTextInfos[i].
                m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
            }
        }


        /// <summary>
        /// Draw4분면, 4분할(하나씩 가능)
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="drawBound">그리기에 사용하는 Bounding Box</param>
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            // Draws only when the list holds no more than one point, and the crossing is taken
            // from Points[0].
            if (m_GraphInfo.Points.Count > 1)
            {
                return;
            }
            float fLeft = (float)drawBound.Left;
            float fTop = (float)drawBound.Top;
            float fRight = (float)drawBound.Right;
            float fBottom = (float)drawBound.Bottom;

            //  세로좌표 가로좌표
            PointF[] pVertical = new PointF[2];
            PointF[] pHorizontal = new PointF[2];

            // 그리기
            PointF _pos = m_GraphInfo.Points[0];
            // Both lines run the full height or width of drawBound, while whether each one is
            // drawn is decided separately against inflateBound below.
            pVertical[0].X = _pos.X;
            pVertical[0].Y = fTop;
            pVertical[1].X = _pos.X;
            pVertical[1].Y = fBottom;

            pHorizontal[0].X = fLeft;
            pHorizontal[0].Y = _pos.Y;
            pHorizontal[1].X = fRight;
            pHorizontal[1].Y = _pos.Y;

            //------------------------------
            // Color, Width 설정 필요
            //------------------------------
            float draw_graph_width = 1.0f;
            Pen pen_graph = new Pen(m_GraphInfo.GraphColor, draw_graph_width);

            // Selected일 경우 Point에 표시하기위해서 보조선을 이어서 그린다.
            if (Select)
            {
                pen_graph.DashStyle = DashStyle.Custom;
                pen_graph.DashPattern = new float[] { 5, 5 };
            }


            // Each line is tested on its own axis with strict bounds. With inflateBound running
            // from 0 to 100 horizontally, a crossing at X = 120 skips the vertical line, while the
            // horizontal line is still drawn if Y is inside. A crossing exactly on an edge does
            // not draw that line.
            if (_pos.X > inflateBound.Left && _pos.X < inflateBound.Right)
            {
                graphics.DrawLines(pen_graph, pVertical);
            }
            if (_pos.Y > inflateBound.Top && _pos.Y < inflateBound.Bottom)
            {
                graphics.DrawLines(pen_graph, pHorizontal);
            }


            // pen_graph dispode
            pen_graph.Dispose();
        }

        /// <summary>
        /// 각 Graph에 Text 그리기
        /// </summary>
        public override void DrawText(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            //----------------------------------------
            // 텍스트 그리기
            //----------------------------------------
            bool bNamePositionUserDefined = false;
            int nMargin = 4;

            // Without a user-set position, label positions are recomputed from drawBound on each
            // call. Otherwise UpdateNamePositionUserDefined may adjust drawBound and set the flag,
            // and a false return ends the call with no labels drawn.
            if (!m_GraphInfo.NamePositionUserDefine)
            {
                FindTextPosition(graphics, drawBound);
            }
            else
            {
                //-----------------------------
                // 텍스트 바깥으로 나갔을 경우 처리
                //-----------------------------
                if (!UpdateNamePositionUserDefined(graphics, ref drawBound, ref bNamePositionUserDefined))
                {
                    return;
                }
            }

            //-----------------------------
            // 해당 색상 그리기
            //-----------------------------
            bool[] bQuadVisual = QuadVisualStateInRect(drawBound);
            // While the flag stays false, each label's display rectangle is refreshed from its
            // TextRectangle before drawing, so positions set by FindTextPosition take effect.
            for (int i = 0; i < m_GraphInfo.GraphTextCount; i++)
            {
                //---------------------------------------
                // Text Rect가 갱신안되었을 경우 갱신시킴
                //---------------------------------------
                if (bNamePositionUserDefined == false)
                {
                    m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
                }

                // Only labels of regions that QuadVisualStateInRect reports as visible are drawn.
                // The last argument follows the pattern FindTextPosition passes to
                // CutStringIntoDisplayLength: false for the right-hand labels 0 and 3, true for
                // the left-hand labels 1 and 2. The available width is drawBound's width less 4 px
                // on each side, for example 192 for a bound 200 wide.
                if (bQuadVisual[i])
                {
                    //---------------------------------------
                    // 중앙 정렬에만 해당 
                    // (죄우측(0, 3), 상하측(1, 2))
                    //---------------------------------------
                    if (i == 0 || i == 3)
                    {
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nMargin, false);
                    }
                    else
                    {
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nMargin, true);
                    }
                }
            }
        }


        /// <summary>
        /// 4분면의 각 영역에 위치하는지 체크
        /// </summary>
        /// <param name="pt">X, Y 좌표</param>
        /// <param name="indexPart">1,2,3,4 사분면</param>
        /// <returns></returns>
        public override bool IsPointInGraph(System.Drawing.Point pt, int indexPart)
        {
            // Region membership is judged against Points[0] with inclusive comparisons. A point on
            // either line therefore belongs to more than one region, and a point at the crossing
            // belongs to all four. Any indexPart outside 0 to 3 gives false.
            bool bPointInGraph = false;

            PointF _pos = m_GraphInfo.Points[0];
            switch (indexPart)
            {
                case 0:
                    if (pt.X >= _pos.X && pt.Y >= _pos.Y)
                    {
                        bPointInGraph = true;
                    }
                    break;
                case 1:
                    if (pt.X <= _pos.X && pt.Y >= _pos.Y)
                    {
                        bPointInGraph = true;
                    }
                    break;
                case 2:
                    if (pt.X <= _pos.X && pt.Y <= _pos.Y)
                    {
                        bPointInGraph = true;
                    }
                    break;
                case 3:
                    if (pt.X >= _pos.X && pt.Y <= _pos.Y)
                    {
                        bPointInGraph = true;
                    }
                    break;
            }
            return bPointInGraph;
        }


        /// <summary>
        /// 해당 그래프가 Visible인지 체크
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public override bool IsGraphVisible(System.Drawing.Point pt)
        {
            // Visibility does not depend on pt, so the quadrant reports itself visible everywhere.
            return true;
        }

        /// <summary>
        /// 그래프의 축선 근처에 마우스 좌표가 있는지 체크
        /// </summary>
        /// <param name="pt">마우스 좌표</param>
        /// <param name="nDistance">거리</param>
        /// <returns></returns>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            // 0, 1 둘 중의 하나.
            PointF _pos = m_GraphInfo.Points[0];
            // The vertical line is checked first, so near the crossing, where both bands hold,
            // IndexNearEdge becomes 0. The band is strict: with the line at X = 50 and nDistance
            // 3, integer X from 48 to 52 counts. IndexNearEdge feeds MoveEdgeNear, whose -1 case
            // refuses the move.
            if (pt.X > _pos.X - nDistance && pt.X < _pos.X + nDistance)
            {
                IndexNearEdge = 0;
                return true;
            }
            else if (pt.Y > _pos.Y - nDistance && pt.Y < _pos.Y + nDistance)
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
            // Text 영역을 가지고 있지 않다.
            return false;
        }

        /// <summary>
        /// With both IsCanAdd and IsCanDelete returning false, the point list cannot be grown or
        /// shrunk through these checks.
        /// </summary>
        public override bool IsCanAdd()
        {
            //limit number of graph
            return false;
        }

        /// <summary>
        /// Delete를 해도 되나 체크
        /// </summary>
        public override bool IsCanDelete()
        {
            return false;
        }


        /// <summary>
        /// 해당 그래프의 축선 좌표를 이동시키는 함수
        /// </summary>
        /// <param name="pt">이동할 값</param>
        /// <param name="idxEdge">변경할 좌표 인덱스</param>
        /// <returns></returns>
        public override bool MoveEdgeNear(Point pt, int idxEdge)
        {
            // The -1 that IsNearEdge stores for "no line" is refused here, so a drag that starts
            // away from both lines moves nothing.
            if (idxEdge == -1)
            {
                return false;
            }

            // PointF is a struct, so the list returns a copy, and changing _pos has no effect
            // until it is written back. Edge 0 moves the vertical line to the cursor's X, and edge
            // 1 moves the horizontal line to its Y. Any other index writes the point back
            // unchanged and still returns true.
            PointF _pos = m_GraphInfo.Points[0];

            switch (idxEdge)
            {
                case 0:
                    _pos.X = pt.X;
                    break;
                case 1:
                    _pos.Y = pt.Y;
                    break;
            }

            m_GraphInfo.Points[0] = _pos;
            // The time stamp is updated for every accepted move, including one that changed
            // nothing.
            TimeStamp.Modify(); // Update Time Stamp

            return true;
        }

        /// <summary>
        /// Places each label in its corner of drawBound, 4 px in from both edges. Right-hand labels
        /// start at Right minus text width minus 4, and bottom labels at Bottom minus text height
        /// minus 4. For a bound with Right 300 and a label 50 wide, label 0 starts at X 246. Each
        /// text is first cut to the bound's width less 8, then measured with a layout width of
        /// 1024.
        /// </summary>
        public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
        {
            RectangleF rectBounds = drawBound;
            //------------------------------
            // 텍스트 그리기
            //------------------------------
            SizeF sizeTxt;
            int nMargin = 4;

            //-------------------------------------
            // 그래프 이름 - 구분선에 가장 가까운 끝
            //-------------------------------------
            StringFormat formatText = (StringFormat)StringFormat.GenericTypographic.Clone();
            // The typographic format is cloned, so the alignment settings and the Dispose at the
            // end touch only this copy.
            formatText.LineAlignment = StringAlignment.Near;
            formatText.Alignment = StringAlignment.Near;

            //-----------------------
            // 1사분면(상단 오른쪽)
            //-----------------------
            string sGraphName_0 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text,
                m_GraphInfo.GetGraphTextFont(0), formatText, (int)drawBound.Width - 2 * nMargin, graphics, false);
            sizeTxt = graphics.MeasureString(sGraphName_0, m_GraphInfo.GetGraphTextFont(0), 1024, formatText);
            m_GraphInfo.SetGraphTextPosition(0, new PointF(
                rectBounds.Right - sizeTxt.Width - nMargin,
                rectBounds.Top + nMargin));

            //-----------------------
            // 2사분면(상단 왼쪽)
            //-----------------------
            string sGraphName_1 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                m_GraphInfo.GetGraphTextFont(1), formatText, (int)drawBound.Width - 2 * nMargin, graphics, true);
            sizeTxt = graphics.MeasureString(sGraphName_1, m_GraphInfo.GetGraphTextFont(1), 1024, formatText);
            m_GraphInfo.SetGraphTextPosition(1, new PointF(
                rectBounds.Left + nMargin,
                rectBounds.Top + nMargin));

            //-----------------------
            // 3사분면(하단 왼쪽)
            //-----------------------
            string sGraphName_2 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                m_GraphInfo.GetGraphTextFont(2), formatText, (int)drawBound.Width - 2 * nMargin, graphics, true);
            sizeTxt = graphics.MeasureString(sGraphName_2, m_GraphInfo.GetGraphTextFont(2), 1024, formatText);
            m_GraphInfo.SetGraphTextPosition(2, new PointF(
                rectBounds.Left + nMargin,
                rectBounds.Bottom - sizeTxt.Height - nMargin));

            //-----------------------
            // 4사분면(하단 오른쪽)
            //-----------------------
            string sGraphName_3 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                m_GraphInfo.GetGraphTextFont(3), formatText, (int)drawBound.Width - 2 * nMargin, graphics, false);
            sizeTxt = graphics.MeasureString(sGraphName_3, m_GraphInfo.GetGraphTextFont(3), 1024, formatText);
            m_GraphInfo.SetGraphTextPosition(3, new PointF(
                rectBounds.Right - sizeTxt.Width - nMargin,
                rectBounds.Bottom - sizeTxt.Height - nMargin));

            formatText.Dispose();
        }


        /// <summary>
        /// Draws the crossing and its labels into rectPlot with a solid pen of GraphColor, whatever
        /// the selection state. Unlike DrawGraph, it also draws when the list holds more than one
        /// point, always using Points[0].
        /// </summary>
        public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
        {
            if (m_GraphInfo.Points.Count < 1)
            {
                return;
            }
            float fLeft = (float)rectPlot.Left;
            float fTop = (float)rectPlot.Top;
            float fRight = (float)rectPlot.Right;
            float fBottom = (float)rectPlot.Bottom;

            //  세로좌표 가로좌표
            PointF[] pVertical = new PointF[2];
            PointF[] pHorizontal = new PointF[2];

            // 그리기
            PointF _pos = m_GraphInfo.Points[0];

            //------------------------------
            // Color, Width 설정 필요
            //------------------------------
            float draw_graph_width = 1.0f;
            Pen pen_graph = new Pen(m_GraphInfo.GraphColor, draw_graph_width);

            // The crossing is compared with rectPlot's edges, as the line ends are.
            if (_pos.X > rectPlot.Left && _pos.X < rectPlot.Right)
            {
                pVertical[0].X = _pos.X;
                pVertical[0].Y = fTop;
                pVertical[1].X = _pos.X;
                pVertical[1].Y = fBottom;
                g.DrawLines(pen_graph, pVertical);
            }
            if (_pos.Y > rectPlot.Top && _pos.Y < rectPlot.Bottom)
            {
                pHorizontal[0].X = fLeft;
                pHorizontal[0].Y = _pos.Y;
                pHorizontal[1].X = fRight;
                pHorizontal[1].Y = _pos.Y;
                g.DrawLines(pen_graph, pHorizontal);
            }




            // pen_graph dispode
            pen_graph.Dispose();


            // 텍스트
            DrawTextInRect(g, rectPlot);
        }


        /// <summary>
        /// 사각영역 (x,y) 안에 그릴까말까
        /// </summary>
        /// <param name="rect"></param>
        private bool[] QuadVisualStateInRect(RectangleF rect)
        {
            // 1사분면, 2사분면, 3사분면, 4사분면 그릴까말까
            bool[] quadVisual = { false, false, false, false };        

            PointF _pos = m_GraphInfo.Points[0];
            // The left regions 1 and 2 show when the crossing is right of the left edge, and the
            // right regions 0 and 3 when it is left of the right edge. The top pair 0 and 1 is
            // then hidden when the crossing is above the top edge, and the bottom pair 2 and 3
            // when it is below the bottom edge. For edges at or above 0.1, each threshold is the
            // edge less 0.1. With rect (0,0)-(100,100), a crossing at (30, 40) shows all four
            // regions, while one at (150, 40) shows only 1 and 2.
            if (_pos.X > Math.Abs(rect.Left - 0.1))
            {
                quadVisual[1] = true;
                quadVisual[2] = true;
            }
            if (_pos.X < Math.Abs(rect.Right - 0.1))
            {
                quadVisual[0] = true;
                quadVisual[3] = true;
            }
            if (_pos.Y < Math.Abs(rect.Top - 0.1))
            {
                quadVisual[0] = false;
                quadVisual[1] = false;
            }
            if (_pos.Y > Math.Abs(rect.Bottom - 0.1))
            {
                quadVisual[2] = false;
                quadVisual[3] = false;
            }

            return quadVisual;
        }

        /// <summary>
        /// 그래프, 제목 그리기(흰색)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rectPlot"></param>
        public override void DrawTextInRect(Graphics g, RectangleF rectPlot)
        {
            // Draws the label of each visible region straight into rectPlot, on a background
            // filled with GraphText.BrushTextBackGround and sized to the measured text plus 1 px.
            // It uses the same corner placement and 4 px margin as FindTextPosition but stores no
            // positions.
            RectangleF rectBounds = rectPlot;
            //------------------------------
            // 텍스트 그리기
            //------------------------------
            SizeF sizeTxt;
            int nMargin = 4;

            //-------------------------------------
            // 그래프 이름 - 구분선에 가장 가까운 끝
            //-------------------------------------
            StringFormat formatText = (StringFormat)StringFormat.GenericTypographic.Clone();
            formatText.LineAlignment = StringAlignment.Near;
            formatText.Alignment = StringAlignment.Near;

            //------------------------------
            // 해당 색상 그리기
            //------------------------------
            bool[] bQuadVisual = QuadVisualStateInRect(rectPlot);
            if (bQuadVisual[0])
            {
                //-----------------------
                // 1사분면(상단 오른쪽)
                //-----------------------
                string sGraphName_0 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text, 
                    m_GraphInfo.GetGraphTextFont(0), formatText, (int)rectPlot.Width - 2 * nMargin, g, false);
                sizeTxt = g.MeasureString(sGraphName_0, m_GraphInfo.GetGraphTextFont(0), 1024, formatText);
                // Each text brush is created per label from its TextDrawColor and disposed right
                // after its DrawString.
                Brush brushText_0 = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
                RectangleF rcDraw_0 = new RectangleF(
                    rectBounds.Right - sizeTxt.Width - nMargin,
                    rectBounds.Top + nMargin,
                    sizeTxt.Width + 1,
                    sizeTxt.Height + 1
                    );
                g.FillRectangle(GraphText.BrushTextBackGround, rcDraw_0);
                g.DrawString(sGraphName_0, m_GraphInfo.GraphTextInfos[0].TextFont, brushText_0, rcDraw_0, formatText);
                brushText_0.Dispose();
            }
            if (bQuadVisual[1])
            {
                //-----------------------
                // 2사분면(상단 왼쪽)
                //-----------------------
                string sGraphName_1 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text,
                    m_GraphInfo.GetGraphTextFont(1), formatText, (int)rectPlot.Width - 2 * nMargin, g, true);
                sizeTxt = g.MeasureString(sGraphName_1, m_GraphInfo.GetGraphTextFont(1), 1024, formatText);
                Brush brushText_1 = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
                RectangleF rcDraw_1 = new RectangleF(
                    rectBounds.Left + nMargin,
                    rectBounds.Top + nMargin,
                    sizeTxt.Width + 1,
                    sizeTxt.Height + 1
                    );
                g.FillRectangle(GraphText.BrushTextBackGround, rcDraw_1);
                g.DrawString(sGraphName_1, m_GraphInfo.GraphTextInfos[1].TextFont, brushText_1, rcDraw_1, formatText);
                brushText_1.Dispose();
            }
            if (bQuadVisual[2])
            {
                //-----------------------
                // 3사분면(하단 왼쪽)
                //-----------------------
                string sGraphName_2 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[2].Text,
                    m_GraphInfo.GetGraphTextFont(2), formatText, (int)rectPlot.Width - 2 * nMargin, g, true);
                sizeTxt = g.MeasureString(sGraphName_2, m_GraphInfo.GetGraphTextFont(2), 1024, formatText);
                Brush brushText_2 = new SolidBrush(m_GraphInfo.GraphTextInfos[2].TextDrawColor);
                RectangleF rcDraw_2 = new RectangleF(
                    rectBounds.Left + nMargin,
                    rectBounds.Bottom - sizeTxt.Height - nMargin,
                    sizeTxt.Width + 1,
                    sizeTxt.Height + 1
                    );
                g.FillRectangle(GraphText.BrushTextBackGround, rcDraw_2);
                g.DrawString(sGraphName_2, m_GraphInfo.GraphTextInfos[2].TextFont, brushText_2, rcDraw_2, formatText);
                brushText_2.Dispose();
            }
            if (bQuadVisual[3])
            {
                //-----------------------
                // 4사분면(하단 오른쪽)
                //-----------------------
                string sGraphName_3 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[3].Text,
                    m_GraphInfo.GetGraphTextFont(3), formatText, (int)rectPlot.Width - 2 * nMargin, g, false);
                sizeTxt = g.MeasureString(sGraphName_3, m_GraphInfo.GetGraphTextFont(3), 1024, formatText);
                Brush brushText_3 = new SolidBrush(m_GraphInfo.GraphTextInfos[3].TextDrawColor);
                RectangleF rcDraw_3 = new RectangleF(
                    rectBounds.Right - sizeTxt.Width - nMargin,
                    rectBounds.Bottom - sizeTxt.Height - nMargin,
                    sizeTxt.Width + 1,
                    sizeTxt.Height + 1
                    );
                g.FillRectangle(GraphText.BrushTextBackGround, rcDraw_3);
                g.DrawString(sGraphName_3, m_GraphInfo.GraphTextInfos[3].TextFont, brushText_3, rcDraw_3, formatText);
                brushText_3.Dispose();
            }

            //------------------
            // Dispose
            //------------------
            formatText.Dispose();
        }


        /// <summary>
        /// x축, y축 좌표가 같은지 체크
        /// </summary>
        /// <param name="compareGraph"></param>
        /// <returns></returns>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            // The point counts must match, and after that only Points[0], the crossing, is
            // compared, using exact equality.
            bool bCoordinateIsEqual = false;

            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {               
                return bCoordinateIsEqual;
            }

            if (this.GraphInfo.Points[0] == compareGraph.GraphInfo.Points[0])
            {               
                bCoordinateIsEqual = true;                
            }

            return bCoordinateIsEqual;
        }
    }
}
