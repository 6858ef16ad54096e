/*
 * Draws and edits a closed polygon whose point list holds the user's vertices first and, when
 * PointCountInterpolation is nonzero, that many extra points at the end. DrawGraph renders either
 * the whole list or only that trailing block. Selection handles, hit tests and every edit check
 * work on the leading vertices only, Count minus PointCountInterpolation. The move, add and delete
 * checks share IsPointOK and IsLineSegmentCorss, which reject a change when an edge it creates
 * would cross a non-adjacent edge, or, for a triangle, when a vertex would land on the line
 * through the other two. CalcInterpolationPoint just forwards to the inherited Interpolation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphPolygon : GraphObject
    {
        public GraphPolygon()
        {
            SelectedChangeAreaIndex = -1;
        }

        /// <summary>
        /// Copies the points to draw into pts_draw and gives up without drawing anything as soon as
        /// one of them lies outside inflateBound. A polygon that is partly outside the inflated
        /// area therefore disappears entirely rather than being clipped.
        /// </summary>
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            // Width : 선 굵기
            float draw_graph_width = 1.0f;
            List<PointF> pts_graph = this.GraphInfo.Points;

            PointF[] pts_draw = null;

            // 전체 Draw Point Mode 일시
            if (this.GraphInfo.PointCountInterpolation == 0)
            {
                //---------------------------
                // 화면에 그릴 Graph를 구한다.
                //---------------------------
                pts_draw = new PointF[pts_graph.Count];
                for (int i = 0; i < pts_graph.Count; i++)
                {
                    pts_draw[i] = pts_graph[i];
                    if (!inflateBound.Contains(pts_draw[i]))
                    {
                        return;
                    }
                }
            }
            // Interpolation Mode 일시
            else
            {
                //---------------------------
                // 화면에 그릴 Graph를 구한다.
                //---------------------------
                pts_draw = new PointF[this.GraphInfo.PointCountInterpolation];
                // The drawn block is the last PointCountInterpolation points: with 10 points and
                // PointCountInterpolation 6, the start index is 4 and pts_draw holds points 4
                // through 9.
                int start_index_interpolation = pts_graph.Count - this.GraphInfo.PointCountInterpolation;
                for (int i = 0; i < this.GraphInfo.PointCountInterpolation; i++)
                {
                    pts_draw[i] = pts_graph[i + start_index_interpolation];
                    if (!inflateBound.Contains(pts_draw[i]))
                    {
                        return;
                    }
                }
            }


            Pen pen_graph = null;
            // AutoPolygon graphs get a 2-pixel pen, and every other type uses draw_graph_width.
            if (this.GraphInfo.Type == GraphType.AutoPolygon)
            {
                pen_graph = new Pen(this.GraphInfo.GraphColor, 2.0f);
            }
            else
            {
                pen_graph = new Pen(this.GraphInfo.GraphColor, draw_graph_width);
            }

            // Selected일 경우 Point에 표시하기위해서 보조선을 이어서 그린다.
            if (Select)
            {
                // A 5-on, 5-off dash marks the selected state, and DrawSelect then adds the vertex
                // handles.
                pen_graph.DashStyle = DashStyle.Custom;
                pen_graph.DashPattern = new float[] { 5, 5 };
            }

            // The branch is chosen by the full list's count, not by pts_draw's length. Below 2
            // points nothing is drawn, exactly 2 give one open segment, and 3 or more give a
            // closed outline.
            if (pts_graph.Count >= 2)
            {
                if (pts_graph.Count < 3)
                {
                    graphics.DrawLines(pen_graph, pts_draw);
                }
                else
                {
                    graphics.DrawPolygon(pen_graph, pts_draw);
                }
            }


            // Reached only when drawing happened, because the early returns above leave before the
            // pen exists.
            pen_graph.Dispose();
        }


        /// <summary>
        /// For a selected polygon, marks each leading vertex with a 6x6 black square outlined in
        /// light gray, skipping the trailing interpolation block. It then calls DrawResizeSomething
        /// while the brush is still alive.
        /// </summary>
        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
            // 그래프가 선택되었다면
            if (Select)
            {
                //---------------------------
                // 좌표 그리기
                //---------------------------
                Pen pen_select = new Pen(Color.FromArgb(200, 200, 200));

                using (Brush brush = new SolidBrush(Color.Black))
                {
                    int point_count = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
                    for (int i = 0; i < point_count; i++)
                    {
                        PointF point = m_GraphInfo.Points[i];
                        // Offsetting by 3 on both axes centres the 6-pixel square on the vertex: a
                        // vertex at (40, 20) gives a square from (37, 17) to (43, 23).
                        graphics.FillRectangle(brush, (float)(point.X - 3), (float)(point.Y - 3), (float)6, (float)6);
                        graphics.DrawRectangle(pen_select, (float)(point.X - 3), (float)(point.Y - 3), (float)6, (float)6);
                    }

                    DrawResizeSomething(graphics);
                }

                pen_select.Dispose();
            }
        }

        /// <summary>
        /// Delete를 해도 되나 체크
        /// </summary>
        public override bool IsCanDelete()
        {
            // Deleting is allowed only while more than 3 vertices remain, so a vertex can be
            // removed from 4 but not from 3.
            if (this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation > 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Interpolation을 추가적으로 계산해야 할때
        /// </summary>
        /// <returns></returns>
        public override bool CalcInterpolationPoint()
        {
            return Interpolation();
        }


        /// <summary>
        /// 해당Point가 이동 가능한지 체크하는 함수
        /// </summary>
        /// <param name="nIndex">인덱스</param>
        /// <param name="pt">값</param>
        /// <returns></returns>
        public override bool IsPointCanMove(int nIndex, PointF pt)
        {
            // The candidate position is checked against the current neighbours and edges without
            // changing the list.
            return IsPointOK(nIndex, pt);
        }

        /// <summary>
        /// Until three vertices exist, any addition is allowed. After that, the last vertex at its
        /// stored position must pass IsPointOK, so its two edges must not cross the rest of the
        /// ring.
        /// </summary>
        public override bool IsCanAdd()
        {
            int pointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;

            if (pointCount < 3)
            {
                return true;
            }

            return IsPointOK(pointCount - 1, m_GraphInfo.Points[pointCount - 1]);
        }

        /// <summary>
        /// 폴리곤의 Point 이동시 영역을 넘어가지 않았는가?
        /// </summary>
        /// <param name="nIndex">이동할 핸들 인덱스</param>
        /// <param name="pt">바뀔 좌표값</param>
        /// <returns></returns>
        private bool IsPointOK(int nIndex, PointF pt)
        {
            // Indexes outside the leading vertices are rejected. With fewer than 3 vertices,
            // neither branch below runs and the result stays true.
            int nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nIndex < 0 || nIndex >= nPointCount)
            {
                return false;
            }

            bool bOk = true;

            // 자기 자신과의 겹침밖에 체크 하지 못함.. ㅜㅜ 헐...
            int nNext, nPrev, k, nPrevSeg, nNextSeg;
            List<PointF> pts = m_GraphInfo.Points;

            // A triangle cannot cross itself, so the only rejected move places pt on the segment
            // joining its two neighbours, which would flatten it. Adding nPointCount before
            // subtracting keeps the modulo non-negative: for index 0 of 3, prev is (3 + 0 - 1) % 3
            // = 2.
            if (nPointCount == 3)
            {
                nPrev = (nPointCount + nIndex - 1) % nPointCount;
                nNext = (nPointCount + nIndex + 1) % nPointCount;
                if (IsPointOnSegment(pts[nPrev], pts[nNext], pt))
                {
                    bOk = false;
                }
            }
            else if (nPointCount > 3)
            {
                nNext = (nPointCount + nIndex + 1) % nPointCount;
                nPrev = (nPointCount + nIndex - 1) % nPointCount;

                // Each pass tests the two edges that pt forms, to nNext and to nPrev, against one
                // edge of the rest of the ring, covering only edges that share no vertex with the
                // tested edge. Example with 5 vertices and nIndex 0: edge pt-1 is tested against
                // 2-3 and 3-4, and edge pt-4 against 1-2 and 2-3. The loop stops at the first
                // crossing.
                for (int i = 0; i < nPointCount - 3; i++)
                {
                    nPrevSeg = (i + nIndex + 2) % nPointCount;
                    nNextSeg = (i + nIndex + 3) % nPointCount;
                    if (IsLineSegmentCorss(pt, pts[nNext], pts[nPrevSeg], pts[nNextSeg]))
                    {
                        bOk = false;
                        break;
                    }

                    nPrevSeg = (i + nIndex + 1) % nPointCount;
                    nNextSeg = (i + nIndex + 2) % nPointCount;
                    if (IsLineSegmentCorss(pt, pts[nPrev], pts[nPrevSeg], pts[nNextSeg]))
                    {
                        bOk = false;
                        break;
                    }
                }
            }

            return bOk;
        }


        /// <summary>
        /// 점이 선분 위에 위치하는지 판단
        /// </summary>
        /// <param name="segmentStart">선분 시작</param>
        /// <param name="segmentEnd">선분 끝</param>
        /// <param name="point">점</param>
        /// <returns>해당 점이 선분 위에 있으면 true, 아니면 false</returns>
        private bool IsPointOnSegment(PointF segmentStart, PointF segmentEnd, PointF point)
        {
            // The point must lie inside the segment's bounding box, and the cross product of the
            // vectors from the point to both ends must be exactly 0, meaning the three points are
            // collinear. For (0,0)-(4,4), point (2,2) gives (-2)(2) - (2)(-2) = 0 and returns
            // true, while (2,3) gives (-2)(1) - (2)(-3) = 4 and returns false.
            double maxX = segmentStart.X > segmentEnd.X ? segmentStart.X : segmentEnd.X;
            double minX = segmentStart.X < segmentEnd.X ? segmentStart.X : segmentEnd.X;
            double maxY = segmentStart.Y > segmentEnd.Y ? segmentStart.Y : segmentEnd.Y;
            double minY = segmentStart.Y < segmentEnd.Y ? segmentStart.Y : segmentEnd.Y;

            if (point.X >= minX
                && point.X <= maxX
                && point.Y >= minY
                && point.Y <= maxY
                && (segmentStart.X - point.X) * (segmentEnd.Y - point.Y) - (segmentEnd.X - point.X) * (segmentStart.Y - point.Y) == 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 선분이 교차하는지 여부
        /// 양끝이 닿아 있는 것은 무시
        /// </summary>
        /// <param name="firstStart"> 첫번째 선 시작</param>
        /// <param name="firstEnd"> 첫번째 선 끝</param>
        /// <param name="secondStart"> 두번째 선 시작</param>
        /// <param name="secondEnd"> 두번째 선 끝</param>
        /// <returns> 선분이 교차시 참, 아니면 거짓</returns>
        private bool IsLineSegmentCorss(PointF firstStart, PointF firstEnd, PointF secondStart, PointF secondEnd)
        {
            // product1 and product2 are twice the signed areas of the triangles that the first
            // segment forms with secondStart and with secondEnd. Their signs tell which side of
            // the first segment's line each end lies on. The cast to long drops any fraction.
            long product1 = (long)((firstStart.X * (secondStart.Y - firstEnd.Y))
                + (firstEnd.X * (firstStart.Y - secondStart.Y))
                + (secondStart.X * (firstEnd.Y - firstStart.Y)));
            long product2 = (long)((firstStart.X * (secondEnd.Y - firstEnd.Y))
                + (firstEnd.X * (firstStart.Y - secondEnd.Y))
                + (secondEnd.X * (firstEnd.Y - firstStart.Y)));

            // The XOR of two longs is non-negative when their signs agree, with 0 counted as
            // non-negative. Both ends on the same side returns false. An end exactly on the line,
            // with one product 0 and the other not, also returns false, which is how touching ends
            // are ignored. Example: 5 and -3 differ in sign and go on, while 0 and 7 return false.
            if ((product1 ^ product2) >= 0)
            {
                if (product1 != 0 || product2 != 0)
                    return false;
            }

            // The same test with the roles swapped: the first segment's ends against the second
            // segment's line. Reaching the final return means each segment's ends lie on opposite
            // sides of the other's line.
            product1 = (long)((secondStart.X * (firstStart.Y - secondEnd.Y))
                + (secondEnd.X * (secondStart.Y - firstStart.Y))
                + (firstStart.X * (secondEnd.Y - secondStart.Y)));
            product2 = (long)((secondStart.X * (firstEnd.Y - secondEnd.Y))
                + (secondEnd.X * (secondStart.Y - firstEnd.Y))
                + (firstEnd.X * (secondEnd.Y - secondStart.Y)));

            if ((product1 ^ product2) >= 0)
            {
                if (product1 != 0 || product2 != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Removing a vertex joins nPrev straight to nNext, so the check is whether that new edge
        /// crosses any edge that touches neither of them.
        /// </summary>
        public override bool IsPointCanDelete(int nIndex)
        {
            // Interpolation PointCount보다 삭제하려는 Index가 크거나 같으면 return false
            int nPointCount = this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation;
            if (nIndex < 0 || nIndex >= nPointCount)
            {
                return false;
            }

            // m_PointCount가 3 이하이면 return false
            if (this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation <= 3)
            {
                return false;
            }

            // Point를 빼고 선들이 교차하는지 판단하여 교차되지 않으면 return true
            bool bOk = true;

            int nNext = (nPointCount + nIndex + 1) % nPointCount;
            int nPrev = (nPointCount + nIndex - 1) % nPointCount;

            int k, nCurr, nNextSeg;

            List<PointF> pts = m_GraphInfo.Points;
            // k runs from 2 to nPointCount - 3, covering the edges from nIndex + 2 onward that
            // stop short of nPrev. With 5 vertices and nIndex 0, the only edge tested is 2-3
            // against the bridge 4-1. With 4 vertices the loop never runs and deletion is allowed.
            for (k = 2; k < nPointCount - 2; k++)
            {
                nCurr = (nIndex + k) % nPointCount;
                nNextSeg = (nIndex + k + 1) % nPointCount;
                if (IsLineSegmentCorss(pts[nNext], pts[nPrev], pts[nCurr], pts[nNextSeg]))
                {
                    bOk = false;
                    break;
                }
            }


            return bOk;
        }

        /// <summary>
        /// pt가 그래프 영역 안에 존재하는지 체크하는 함수
        /// </summary>
        /// <param name="pt">마우스 좌표</param>
        /// <returns></returns>
        public override bool IsPointInGraph(System.Drawing.Point pt)
        {
            // Fewer than 3 vertices enclose no area. Otherwise the inside test receives the vertex
            // count, so the trailing interpolation points are left out of the polygon.
            int pointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (pointCount < 3)
            {
                return false;
            }

            return ZalriVel_GeometryUtil.IsPointInPolygon(new PointF(pt.X, pt.Y), m_GraphInfo.Points, pointCount);
        }

        /// <summary>
        /// x축, y축 좌표가 같은지 체크
        /// </summary>
        /// <param name="compareGraph"></param>
        /// <returns></returns>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            // Equal vertex counts are required first. Then the leading vertices are compared index
            // by index with exact float equality, so the same shape started from a different
            // vertex counts as different.
            bool bCoordinateIsEqual = true;

            // Each count subtracts its own graph's PointCountInterpolation.
            if (this.GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation !=
                compareGraph.GraphInfo.Points.Count - compareGraph.GraphInfo.PointCountInterpolation)
            {
                bCoordinateIsEqual = false;
                return bCoordinateIsEqual;
            }

            for (int i = 0; i < m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation; i++)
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
