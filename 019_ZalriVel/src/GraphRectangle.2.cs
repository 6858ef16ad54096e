/*
 * Draws and edits an axis-aligned rectangle stored in GraphInfo.Points, either as two opposite
 * corners or, after ConstructData, as four corners in the order left-top, right-top, right-bottom,
 * left-bottom. DrawGraph accepts both forms, while IsNearEdge, MoveEdgeNear, MovePointNear and
 * MakeRectanglePointNormal assume the four-corner order. Dragging a side moves the two corners on
 * it, and MakeRectanglePointNormal then restores the order if the side crossed its opposite.
 * Dragging a corner rebuilds all four corners from the new corner and the opposite one. Adding and
 * deleting points are refused.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    internal class GraphRectangle : GraphObject
    {
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            //------------------------------
            // Color, Width 설정 필요
            //------------------------------
            float draw_graph_width = 1.0f;
            Pen pen_graph = new Pen(this.GraphInfo.GraphColor, draw_graph_width);

            // The using block disposes the pen on the early returns as well.
            using (pen_graph)
            {
                // Selected일 경우 Point에 표시하기위해서 보조선을 이어서 그린다.
                if (Select)
                {
                    pen_graph.DashStyle = DashStyle.Custom;
                    pen_graph.DashPattern = new float[] { 5, 5 };
                }

                // In the two-point form, either point outside inflateBound cancels the drawing.
                // The four branches turn the corners into a top-left origin with non-negative
                // width and height. For start (50, 40) and end (10, 80), the third branch draws at
                // (10, 40) with size 40 by 40.
                if (this.GraphInfo.Points.Count == 2)
                {
                    PointF ptStart_draw = this.GraphInfo.Points[0];
                    PointF ptEnd_draw = this.GraphInfo.Points[1];

                    if (!inflateBound.Contains(ptStart_draw))
                    {
                        return;
                    }

                    if (!inflateBound.Contains(ptEnd_draw))
                    {
                        return;
                    }

                    //--------------------------
                    // Start Point가 End Point보다 작을 때
                    // Width, Height는 항상 양수
                    //--------------------------
                    if (ptStart_draw.X <= ptEnd_draw.X && ptStart_draw.Y <= ptEnd_draw.Y)
                    {
                        graphics.DrawRectangle(pen_graph, ptStart_draw.X, ptStart_draw.Y, ptEnd_draw.X - ptStart_draw.X, ptEnd_draw.Y - ptStart_draw.Y);
                    }
                    //--------------------------
                    // Start Point가 End Point보다 클 때
                    //--------------------------
                    else if (ptStart_draw.X >= ptEnd_draw.X && ptStart_draw.Y >= ptEnd_draw.Y)
                    {
                        graphics.DrawRectangle(pen_graph, ptEnd_draw.X, ptEnd_draw.Y, ptStart_draw.X - ptEnd_draw.X, ptStart_draw.Y - ptEnd_draw.Y);
                    }
                    //--------------------------
                    // Start Point를 x축 시작점으로 둔 상태에서 End Point가 Y축이 높을때
                    //--------------------------
                    else if (ptStart_draw.X >= ptEnd_draw.X && ptStart_draw.Y <= ptEnd_draw.Y)
                    {
                        graphics.DrawRectangle(pen_graph, ptEnd_draw.X, ptStart_draw.Y, ptStart_draw.X - ptEnd_draw.X, ptEnd_draw.Y - ptStart_draw.Y);
                    }
                    //--------------------------
                    // Start Point를 x축 시작점으로 둔 상태에서 Start Point가 Y축이 높을때
                    //--------------------------
                    else if (ptStart_draw.X <= ptEnd_draw.X && ptStart_draw.Y >= ptEnd_draw.Y)
                    {
                        graphics.DrawRectangle(pen_graph, ptStart_draw.X, ptEnd_draw.Y, ptEnd_draw.X - ptStart_draw.X, ptStart_draw.Y - ptEnd_draw.Y);
                    }
                }
                else if (this.GraphInfo.Points.Count == 4)
                {
                    // The four-point form is drawn as a closed outline, again only when every
                    // corner lies inside inflateBound. Any other point count draws nothing.
                    PointF[] pts_draw = new PointF[this.GraphInfo.Points.Count];
                    for (int i = 0; i < this.GraphInfo.Points.Count; i++)
                    {
                        pts_draw[i] = this.GraphInfo.Points[i];
                        if (!inflateBound.Contains(pts_draw[i]))
                        {
                            return;
                        }
                    }
                    graphics.DrawPolygon(pen_graph, pts_draw);
                }
            }
        }

        /// <summary>
        /// 4개의 점으로 구성된 Rectangle데이터로 변경
        /// </summary>
        public void ConstructData()
        {
            // Reads the first two points as opposite corners in either order and replaces the
            // whole list with four corners. Example: (50, 10) and (20, 30) become (20, 10), (50,
            // 10), (50, 30), (20, 30). The list must hold at least two points.
            PointF pt_start = this.GraphInfo.Points[0];
            PointF pt_end = this.GraphInfo.Points[1];

            float left = pt_start.X > pt_end.X ? pt_end.X : pt_start.X;
            float right = pt_start.X < pt_end.X ? pt_end.X : pt_start.X;
            float top = pt_start.Y > pt_end.Y ? pt_end.Y : pt_start.Y;
            float bottom = pt_start.Y < pt_end.Y ? pt_end.Y : pt_start.Y;

            PointF[] pts = new PointF[4];
            pts[0] = new PointF(left, top);
            pts[1] = new PointF(right, top);
            pts[2] = new PointF(right, bottom);
            pts[3] = new PointF(left, bottom);

            this.GraphInfo.Points.Clear();

            for (int i = 0; i < 4; i++)
            {
                this.GraphInfo.Points.Add(pts[i]);
            }
        }


        public override bool IsCanAdd()
        {
            return false;
        }
        /// <summary>
        /// Delete를 해도되나 체크
        /// </summary>
        /// <returns></returns>
        public override bool IsCanDelete()
        {
            return false;
        }

        /// <summary>
        /// 사각형의 Edge에 근처에 Point가 있는지 체크
        /// </summary>
        /// <param name="pt">Point</param>
        /// <param name="nDistance">Egde표시길이</param>
        /// <returns></returns>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            // Needs the four-corner order. Left and right come from points 0 and 1, and top and
            // bottom from points 0 and 3. The top side is tested at Points[1].Y and the bottom
            // side at Points[2].Y. Sides are tried in the order left, top, right, bottom with
            // inclusive bands of nDistance, so near a corner the earlier side wins; -1 means no
            // side.
            PointF ptStart = this.GraphInfo.Points[0];
            PointF ptEnd = this.GraphInfo.Points[1];
            PointF ptCurrent = this.GraphInfo.Points[2];
            PointF ptCenter = this.GraphInfo.Points[3];

            float left = ptStart.X > ptEnd.X ? ptEnd.X : ptStart.X;
            float right = ptStart.X < ptEnd.X ? ptEnd.X : ptStart.X;
            float top = ptStart.Y < ptCenter.Y ? ptStart.Y : ptCenter.Y;
            float bottom = ptStart.Y > ptCenter.Y ? ptStart.Y : ptCenter.Y;

            if (pt.X >= left - nDistance && pt.X <= left + nDistance && pt.Y <= bottom && pt.Y >= top)
            {
                IndexNearEdge = 0;
                return true;
            }
            else if (pt.X >= left && pt.X <= right && pt.Y <= ptEnd.Y + nDistance && pt.Y >= ptEnd.Y - nDistance)
            {
                IndexNearEdge = 1;
                return true;
            }
            else if (pt.X >= right - nDistance && pt.X <= right + nDistance && pt.Y <= bottom && pt.Y >= top)
            {
                IndexNearEdge = 2;
                return true;
            }
            else if (pt.X >= left && pt.X <= right && pt.Y <= ptCurrent.Y + nDistance && pt.Y >= ptCurrent.Y - nDistance)
            {
                IndexNearEdge = 3;
                return true;
            }
            else
            {
                IndexNearEdge = -1;
                return false;
            }
        }

        /// <summary>
        /// 사각형의 Edge에 근처에 Point가 있는지 체크하여 Edge선상에 마우스 포인터를 이동시키는 함수
        /// </summary>
        /// <param name="pt">Point</param>
        /// <param name="idxEdge">마우스 포인터에 근접한 Edge Index</param>
        /// <returns></returns>
        public override bool MoveEdgeNear(Point pt, int idxEdge)
        {
            if (idxEdge == -1)
            {
                return false;
            }

            // Side k lies between Points[k - 1] and Points[k], with side 0 wrapping to Points[3]
            // and Points[0]: left joins 3 and 0, top 0 and 1, right 1 and 2, bottom 2 and 3. Both
            // corners take the cursor's X for a vertical side or its Y for a horizontal one.
            int idxPrev = (idxEdge == 0) ? 3 : (idxEdge - 1) % 4;
            int idxCur = idxEdge % 4;

            PointF ptPrev = this.GraphInfo.Points[idxPrev];
            PointF ptCur = this.GraphInfo.Points[idxCur];

            switch (idxEdge)
            {
                case 0: // left
                case 2: // right
                    ptCur.X = pt.X;
                    ptPrev.X = pt.X;
                    break;
                case 1: // top
                case 3: // bottom
                    ptCur.Y = pt.Y;
                    ptPrev.Y = pt.Y;
                    break;
            }

            // The corners are PointF copies, so they must be written back for the move to take
            // effect.
            this.GraphInfo.Points[idxPrev] = ptPrev;
            this.GraphInfo.Points[idxCur] = ptCur;

            // After the time stamp update, a side dragged past its opposite is reordered.
            // IsNearEdge is then rerun at the cursor, so IndexNearEdge names the side now under it
            // for the rest of the drag.
            TimeStamp.Modify(); // Update Time Stamp

            // Point 순서가 바뀌었을 시 
            if (MakeRectanglePointNormal()) { this.IsNearEdge(pt, 0); }

            return true;
        }

        /// <summary>
        /// 사각형의 Point안에 마우스가 있는지 체크하여 Point선상에 마우스 포인터를 이동시키는 함수
        /// </summary>
        /// <param name="pt">Point</param>
        /// <param name="idx">Point Index</param>
        /// <returns></returns>
        public override bool MovePointNear(Point pt, int idx)
        {
            if (idx != -1)
            {
                // The corner opposite idx is (idx + 2) % 4. The dragged position goes into
                // Points[0] and the opposite corner into Points[1], and ConstructData then
                // rebuilds the normalised four corners from those two. Example: corners (0,0),
                // (100,0), (100,50), (0,50), with corner 2 dragged to (120, 70), become (0,0),
                // (120,0), (120,70), (0,70). IsNearPoint is then called at the cursor.
                int idxCur = idx % 4;
                int idxNext = (idx + 1) % 4;
                int idxNext2 = (idx + 2) % 4;
                int idxPrev = (idx + 3) % 4;

                PointF ptPrev = this.GraphInfo.Points[idxPrev];
                PointF ptCur = this.GraphInfo.Points[idxCur];
                PointF ptNext = this.GraphInfo.Points[idxNext];
                PointF ptNext2 = this.GraphInfo.Points[idxNext2];

                // 재정리
                // Size 작은 순서로
                // Start, End는 순서상으로는 상관없다.(현재 m_GraphInfo.Points[0]은 Start이타. m_GraphInfo.Points[1]은 End이타)
                this.GraphInfo.Points[0] = pt;
                this.GraphInfo.Points[1] = ptNext2;

                ConstructData();

                // 체크
                this.IsNearPoint(pt, 0);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 사각형 Point 순서 정리 (정리했으면 true)
        /// </summary>
        /// <returns></returns>
        private bool MakeRectanglePointNormal()
        {
            // The order is normal when points 0 and 1 share Y, points 0 and 3 share X, point 1 is
            // not left of point 0, and point 3 is not above it. Otherwise one reordering is
            // applied per call, tried in the order below.
            PointF ptSt = this.GraphInfo.Points[0];
            PointF ptEd = this.GraphInfo.Points[1];
            PointF ptCr = this.GraphInfo.Points[2];
            PointF ptCt = this.GraphInfo.Points[3];

            if (ptSt.Y == ptEd.Y && ptSt.X == ptCt.X && ptSt.X <= ptEd.X && ptSt.Y <= ptCt.Y)
            {
                return false;
            }

            // Top
            if (ptSt.Y != ptEd.Y)
            {
                // Points 0 and 2 swap places.
                this.GraphInfo.Points[0] = ptCr;
                this.GraphInfo.Points[1] = ptEd;
                this.GraphInfo.Points[2] = ptSt;
                this.GraphInfo.Points[3] = ptCt;
                return true;
            }
            // Left
            if (ptSt.X != ptCt.X)
            {
                // Points 1 and 3 swap places.
                this.GraphInfo.Points[0] = ptSt;
                this.GraphInfo.Points[1] = ptCt;
                this.GraphInfo.Points[2] = ptCr;
                this.GraphInfo.Points[3] = ptEd;
                return true;
            }
            // Right
            if (ptSt.X >= ptEd.X && ptSt.Y == ptEd.Y)
            {
                // A horizontal flip swaps point 0 with 1 and point 2 with 3. Example: (0,0),
                // (100,0), (100,50), (0,50) with the left side dragged to X 150 gives (150,0),
                // (100,0), (100,50), (150,50), which this branch turns into (100,0), (150,0),
                // (150,50), (100,50).
                this.GraphInfo.Points[0] = ptEd;
                this.GraphInfo.Points[1] = ptSt;
                this.GraphInfo.Points[2] = ptCt;
                this.GraphInfo.Points[3] = ptCr;
                return true;
            }
            // Bottom
            if (ptSt.Y >= ptCt.Y && ptSt.X == ptCt.X)
            {
                // A vertical flip swaps point 0 with 3 and point 1 with 2.
                this.GraphInfo.Points[0] = ptCt;
                this.GraphInfo.Points[1] = ptCr;
                this.GraphInfo.Points[2] = ptEd;
                this.GraphInfo.Points[3] = ptSt;
                return true;
            }

            return false;
        }

        /// <summary>
        /// pt가 그래프 영역 안에 존재하는지 체크하는 함수
        /// </summary>
        /// <param name="pt">마우스 좌표</param>
        /// <returns></returns>
        public override bool IsPointInGraph(System.Drawing.Point pt)
        {
            // With at least 3 leading points, the hit test uses only the bounding box of those
            // points, inclusive on every edge.
            int pointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (pointCount < 3)
            {
                return false;
            }

            float minX, maxX, minY, maxY;
            ZalriVel_GeometryUtil.GetPolyRegionBound(m_GraphInfo.Points, pointCount, out minX, out maxX, out minY, out maxY);
            if (pt.X < minX || pt.X > maxX || pt.Y < minY || pt.Y > maxY)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// x축, y축 좌표가 같은지 체크
        /// </summary>
        /// <param name="compareGraph"></param>
        /// <returns></returns>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool bCoordinateIsEqual = true;

            // The counts must match and each point must be equal at the same index, so the same
            // rectangle stored in another corner order compares as different.
            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {
                bCoordinateIsEqual = false;
                return bCoordinateIsEqual;
            }

            for (int i = 0; i < this.GraphInfo.Points.Count; i++)
            {
                if (this.GraphInfo.Points[i] != compareGraph.GraphInfo.Points[i])
                {
                    bCoordinateIsEqual = false;
                    break;
                }
            }

            return bCoordinateIsEqual;
        }
    }
}
