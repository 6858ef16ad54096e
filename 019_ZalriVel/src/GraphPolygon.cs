/*
 * Holds an editable closed polygon in GraphInfo.Points: the user vertices come first, followed by
 * PointCountInterpolation interpolated points that are used only for drawing. Before a vertex is
 * moved, added or deleted, IsPointCanMove, IsCanAdd and IsPointCanDelete test the affected edges
 * against the other edges with IsLineSegmentCorss, so the outline never crosses itself. Selection
 * draws square handles on the user vertices, while hit tests and comparisons ignore the
 * interpolated tail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphPolygon : GraphObject
    {
        public GraphPolygon()
            : base()
        {
            SelectedChangeAreaIndex = -1;
        }

        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            float markerWidth = 1.0f;

            List<PointF> listPoint = GraphInfo.Points;
            PointF[] drawpoint = null;
            // Without interpolation the user points are drawn; otherwise only the trailing
            // interpolated points are. Any point outside inflateBound skips the polygon entirely
            // instead of clipping it.
            if (GraphInfo.PointCountInterpolation == 0)
            {
                drawpoint = new PointF[listPoint.Count];
                for (int i = 0; i < listPoint.Count; ++i)
                {
                    drawpoint[i] = listPoint[i];
                    if (!inflateBound.Contains(drawpoint[i]))
                    {
                        return;
                    }
                }
            }
            else
            {
                drawpoint = new PointF[GraphInfo.PointCountInterpolation];
                int nStart = listPoint.Count - GraphInfo.PointCountInterpolation;

                for (int i = 0; i < GraphInfo.PointCountInterpolation; ++i)
                {
                    drawpoint[i] = listPoint[i + nStart];
                    if (!inflateBound.Contains(drawpoint[i]))
                    {
                        return;
                    }
                }
            }

            Pen pen = null;
            // AutoPolygon gets a 2-pixel pen and other polygon types 1 pixel; selection switches
            // to a dash of 5 on and 5 off.
            if (GraphInfo.Type == GraphType.AutoPolygon)
            {
                pen = new Pen(m_GraphInfo.GraphColor, 2);
            }
            else
            {
                pen = new Pen(m_GraphInfo.GraphColor, markerWidth);
            }
            if (Select)
            {
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = new float[] { 5, 5 };
            }
            // Two points draw as an open line and three or more as a closed polygon; the count
            // tested includes interpolated points.
            if (listPoint.Count >= 2)
            {
                if (listPoint.Count < 3)
                {
                    graphics.DrawLines(pen, drawpoint);
                }
                else
                {
                    graphics.DrawPolygon(pen, drawpoint);
                }
            }
            pen.Dispose();
        }

        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
            if (Select)
            {
                Pen pen = new Pen(Color.FromArgb(200, 200, 200));
                using (Brush brush = new SolidBrush(Color.Black))
                {
                    // Handles are 6 by 6 squares centred on each user vertex, filled black with a
                    // light grey border; interpolated points get none.
                    int nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
                    for (int i = 0; i < nPointCount; ++i)
                    {
                        PointF pt = m_GraphInfo.Points[i];
                        graphics.FillRectangle(brush, pt.X - 3, pt.Y - 3, 6, 6);

                        graphics.DrawRectangle(pen, pt.X - 3, pt.Y - 3, 6, 6);
                    }

                    DrawResizeSomething(graphics);
                }
                pen.Dispose();
            }
        }
        /// <summary>
        /// Deletion is offered only above three user vertices, so the polygon never drops below a
        /// triangle.
        /// </summary>
        public override bool IsCanDelete()
        {
            if (this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation > 3)
            {
                return true;
            }
            return false;
        }
        public override bool CalcInterpolationPoint()
        {
            return Interpolation();
        }
        public override bool IsPointCanMove(int nIndex, PointF pt)
        {
            return IsPointOK(nIndex, pt);
        }
        /// <summary>
        /// With fewer than three user vertices any new point is accepted, since no edges can cross
        /// yet. Otherwise the last user vertex is checked at its own position, testing its two
        /// edges against the rest of the outline.
        /// </summary>
        public override bool IsCanAdd()
        {
            int nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nPointCount < 3)
            {
                return true;
            }
            else
            {
                return IsPointOK(nPointCount - 1, m_GraphInfo.Points[nPointCount - 1]);
            }
        }
        /// <summary>
        /// Rejects a position for vertex nIndex when either edge it would form, to its previous or
        /// its next vertex, would cross the outline. Indices wrap modulo the user vertex count, and
        /// an index out of range is refused.
        /// </summary>
        private bool IsPointOK(int nIndex, PointF pt)
        {
            int nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nIndex < 0 || nIndex >= nPointCount)
            {
                return false;
            }
            bool bOke = true;

            int nNext, nPre, nSel1, nSel2, nSel3, nSel4;
            List<PointF> listPoint = m_GraphInfo.Points;

            // A triangle cannot cross itself, so only the degenerate case is refused: pt lying on
            // the opposite edge between its two neighbours.
            if (nPointCount == 3)
            {
                nPre = (nPointCount + nIndex - 1) % nPointCount;
                nNext = (nPointCount + nIndex + 1) % nPointCount;

                if (IsPointOnSegment(listPoint[nPre], listPoint[nNext], pt))
                {
                    bOke = false;
                }
            }
            else if (nPointCount > 3)
            {
                nNext = (nPointCount + nIndex + 1) % nPointCount;
                nPre = (nPointCount + nIndex - 1) % nPointCount;

                // Each of the two edges is tested against the n minus 3 edges that touch neither
                // of its ends. For example, with n 5 and nIndex 0, edge pt-P1 is tested against
                // P2-P3 and P3-P4, and edge pt-P4 against P1-P2 and P2-P3.
                for (int i = 0; i < nPointCount - 3; ++i)
                {
                    nSel1 = (i + nIndex + 2) % nPointCount;
                    nSel2 = (i + nIndex + 3) % nPointCount;
                    if (IsLineSegmentCorss(pt, listPoint[nNext], listPoint[nSel1], listPoint[nSel2]))
                    {
                        bOke = false;
                        break;
                    }

                    nSel3 = (i + nIndex + 1) % nPointCount;
                    nSel4 = (i + nIndex + 2) % nPointCount;
                    if (IsLineSegmentCorss(pt, listPoint[nPre], listPoint[nSel3], listPoint[nSel4]))
                    {
                        bOke = false;
                        break;
                    }
                }
            }

            return bOke;
        }
        /// <summary>
        /// Accepts point only inside the segment's bounding box and exactly collinear with both
        /// ends; the cross product must be exactly 0, with no tolerance.
        /// </summary>
        private bool IsPointOnSegment(PointF segmentStart, PointF segmentEnd, PointF point)
        {
            double nMaxX = (segmentStart.X > segmentEnd.X) ? segmentStart.X : segmentEnd.X;
            double nMinX = (segmentStart.X < segmentEnd.X) ? segmentStart.X : segmentEnd.X;
            double nMaxY = (segmentStart.Y > segmentEnd.Y) ? segmentStart.Y : segmentEnd.Y;
            double nMinY = (segmentStart.Y < segmentEnd.Y) ? segmentStart.Y : segmentEnd.Y;

            if ((point.X >= nMinX) && (point.X <= nMaxX) &&
                (point.Y >= nMinY) && (point.Y <= nMaxY))
            {
                double val = (segmentStart.X - point.X) * (segmentEnd.Y - point.Y) - (segmentEnd.X - point.X) * (segmentStart.Y - point.Y);
                if (val == 0)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Each long is a cross product telling which side of one segment's line a point of the
        /// other segment lies on, with fractions truncated toward zero. When both values share a
        /// sign bit, the two points lie on one side and the segments cannot cross; values that are
        /// both zero (collinear) pass on. The test is then repeated with the roles swapped, and
        /// only passing both reports a crossing.
        /// </summary>
        private bool IsLineSegmentCorss(PointF firstStart, PointF firstEnd, PointF secondStart, PointF secondEnd)
        {
            long nTemp1, nTemp2;
            nTemp1 = (long)(firstStart.X * (secondStart.Y - firstEnd.Y) + firstEnd.X * (firstStart.Y - secondStart.Y) + secondStart.X * (firstEnd.Y - firstStart.Y));
            nTemp2 = (long)(firstStart.X * (secondEnd.Y - firstEnd.Y) + firstEnd.X * (firstStart.Y - secondEnd.Y) + secondEnd.X * (firstEnd.Y - firstStart.Y));

            if ((nTemp1 ^ nTemp2) >= 0 && (nTemp1 != 0 || nTemp2 != 0))
            {
                return false;
            }

            nTemp1 = (long)(secondStart.X * (firstStart.Y - secondEnd.Y) + secondEnd.X * (secondStart.Y - firstStart.Y) + firstStart.X * (secondEnd.Y - secondStart.Y));
            nTemp2 = (long)(secondStart.X * (firstEnd.Y - secondEnd.Y) + secondEnd.X * (secondStart.Y - firstEnd.Y) + firstEnd.X * (secondEnd.Y - secondStart.Y));

            if ((nTemp1 ^ nTemp2) >= 0 && (nTemp1 != 0 || nTemp2 != 0))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Deleting vertex nIndex joins its previous and next vertices directly. The deletion is
        /// refused when that new edge would cross any remaining edge touching neither of them. For
        /// example, with n 5 and nIndex 0, P1 to P4 remain and the new edge P4-P1 is tested only
        /// against P2-P3.
        /// </summary>
        public override bool IsPointCanDelete(int nIndex)
        {
            int nPointCount = this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation;
            if (nIndex < 0 || nIndex >= nPointCount)
            {
                return false;
            }

            if (this.GraphInfo.Points.Count - this.GraphInfo.PointCountInterpolation <= 3)
            {
                return false;
            }

            bool bOke = true;

            int nNext = (nPointCount + nIndex + 1) % nPointCount;
            int nPre = (nPointCount + nIndex - 1) % nPointCount;

            int nSel1, nSel2;

            List<PointF> listPoint = m_GraphInfo.Points;
            for (int i = 2; i < nPointCount - 2; ++i)
            {
                nSel1 = (nIndex + i) % nPointCount;
                nSel2 = (nIndex + i + 1) % nPointCount;

                if (IsLineSegmentCorss(listPoint[nNext], listPoint[nPre], listPoint[nSel1], listPoint[nSel2]))
                {
                    bOke = false;
                    break;
                }
            }

            return bOke;
        }

        public override bool IsPointInGraph(Point pt)
        {
            // Only user vertices count, and fewer than three enclose no area.
            int nCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nCount < 3)
            {
                return false;
            }
            return ZalriVel_GeometryUtil.IsPointInPolygon(pt, m_GraphInfo.Points, nCount);
        }
        /// <summary>
        /// Equality needs the same user vertex count and identical vertices at each index, in
        /// order. The same outline started from another vertex therefore compares unequal, and
        /// interpolated points are ignored.
        /// </summary>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool bIsEqual = true;

            if (this.GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation != compareGraph.GraphInfo.Points.Count - compareGraph.GraphInfo.PointCountInterpolation)
            {
                bIsEqual = false;
                return bIsEqual;
            }

            for (int i = 0; i < m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation; ++i)
            {
                if (this.GraphInfo.Points[i] != compareGraph.GraphInfo.Points[i])
                {
                    bIsEqual = false;
                    break;
                }
            }

            return bIsEqual;
        }
    }
}
