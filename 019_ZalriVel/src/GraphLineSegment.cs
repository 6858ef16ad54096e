/*
 * Draws a horizontal measuring segment from exactly two points, with a vertical tick at each end.
 * Editing works on X alone: endpoint picking, dragging and visibility all use X, and the edge hit
 * test uses the second point's Y as the line height. While the segment is being drawn (IsDrawing)
 * or is selected, the ticks stretch to the full view height, matching the column-based endpoint
 * picking. Adding and deleting points are refused, which keeps the count at the two that DrawGraph
 * and DrawGraphInRect require before drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphLineSegment : GraphObject
    {
        /// <summary>
        /// Switches the end ticks from short marks to full-height lines while true.
        /// </summary>
        public bool IsDrawing { get; set; }
        /// <summary>
        /// Half length in pixels of each end tick above and below the line; it also pads the bound
        /// rectangle vertically.
        /// </summary>
        int m_SegmentLength = 6;

        public GraphLineSegment()
            : base()
        {
            IsDrawing = false;
        }
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            if (m_GraphInfo.Points.Count != 2)
            {
                return;
            }

            float markerWidth = 1.0f;

            Pen pen = new Pen(m_GraphInfo.GraphColor, markerWidth);

            pen.Dispose();
            // AutoLineSegment type is drawn with a 2-pixel pen, other types with 1 pixel.
            if (GraphInfo.Type == GraphType.AutoLineSegment)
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
            List<PointF> listPoint = GraphInfo.Points;
            PointF[] drawpoint = new PointF[listPoint.Count];

            for (int i = 0; i < listPoint.Count; ++i)
            {
                PointF pt = listPoint[i];
                drawpoint[i] = pt;

                // Only X is clamped to inflateBound, so the line stops at the view's side edges
                // while Y is kept. For example, with Left 0 and Right 500, an endpoint at X 620 is
                // drawn at 500.
                if (drawpoint[i].X < inflateBound.Left)
                {
                    drawpoint[i].X = inflateBound.Left;
                }
                if (drawpoint[i].X > inflateBound.Right)
                {
                    drawpoint[i].X = inflateBound.Right;
                }
            }

            graphics.DrawLines(pen, drawpoint);

            PointF[] drawpointEdge = new PointF[2];
            // Ticks sit on the clamped endpoints. While drawing or selected, a tick spans Y 0 to
            // drawBound.Height; otherwise it runs m_SegmentLength above and below the point, 12
            // pixels in total.
            if (IsDrawing || Select)
            {
                drawpointEdge[0] = drawpoint[0];
                drawpointEdge[0].Y = 0;
                drawpointEdge[1] = drawpoint[0];
                drawpointEdge[1].Y = drawBound.Height;
            }
            else
            {
                drawpointEdge[0] = drawpoint[0];
                drawpointEdge[0].Y -= m_SegmentLength;
                drawpointEdge[1] = drawpoint[0];
                drawpointEdge[1].Y += m_SegmentLength;
            }
            graphics.DrawLines(pen, drawpointEdge);

            PointF[] drawpointEdge2 = new PointF[2];
            if (IsDrawing || Select)
            {
                drawpointEdge2[0] = drawpoint[1];
                drawpointEdge2[0].Y = 0;
                drawpointEdge2[1] = drawpoint[1];
                drawpointEdge2[1].Y = drawBound.Height;
            }
            else
            {
                drawpointEdge2[0] = drawpoint[1];
                drawpointEdge2[0].Y -= m_SegmentLength;
                drawpointEdge2[1] = drawpoint[1];
                drawpointEdge2[1].Y += m_SegmentLength;
            }

            graphics.DrawLines(pen, drawpointEdge2);
            pen.Dispose();
        }

        public override bool IsCanAdd()
        {
            return false;
        }
        /// <summary>
        /// Dragging changes only the X of the chosen endpoint, so the segment stays horizontal. An
        /// idx of -1, which IsNearPoint leaves when no endpoint was hit, moves nothing.
        /// </summary>
        public override bool MovePointNear(Point pt, int idx)
        {
            if (idx != -1)
            {
                PointF ptf = m_GraphInfo.Points[idx];
                ptf.X = pt.X;
                m_GraphInfo.Points[idx] = ptf;
                TimeStamp.Modify();
                return true;
            }

            return false;
        }
        public override bool IsCanDelete()
        {
            return false;
        }
        /// <summary>
        /// Near the edge means X within the span, in either point order, and Y within nDistance of
        /// the second point's Y. For example, points at X 40 and 10 with Y 100 and nDistance 4
        /// accept (25, 103) but not (25, 105).
        /// </summary>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            PointF pf = m_GraphInfo.Points[0];
            PointF pf1 = m_GraphInfo.Points[1];

            float left = pf.X > pf1.X ? pf1.X : pf.X;
            float right = pf.X < pf1.X ? pf1.X : pf.X;
            if (pt.X >= left && pt.X <= right &&
                pt.Y <= pf1.Y + nDistance && pt.Y >= pf1.Y - nDistance)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Visibility ignores Y entirely: any pt whose X lies between the endpoints counts as
        /// visible.
        /// </summary>
        public override bool IsGraphVisible(Point pt)
        {
            PointF pf = m_GraphInfo.Points[0];
            PointF pf1 = m_GraphInfo.Points[1];

            float left = pf.X > pf1.X ? pf1.X : pf.X;
            float right = pf.X < pf1.X ? pf1.X : pf.X;
            if (pt.X >= left && pt.X <= right)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Endpoint picking measures only horizontal distance, matching the full-height guide
        /// ticks, and the first point strictly closer than nDistance wins. For example, endpoints
        /// at X 100 and 104 with nDistance 5 and pt.X 103 select index 0. The result is left in
        /// IndexNearPoint for MovePointNear.
        /// </summary>
        public override bool IsNearPoint(Point pt, int nDistance)
        {
            int pointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (pointCount < 1)
            {
                return false;
            }

            for (int i = 0; i < pointCount; i++)
            {
                PointF pf = m_GraphInfo.Points[i];
                float dist = Math.Abs(pt.X - pf.X);
                if (dist < nDistance)
                {
                    IndexNearPoint = i;
                    return true;
                }
            }
            IndexNearPoint = -1;
            return false;
        }
        /// <summary>
        /// Bounds cover the points' X and Y extremes, then grow by m_SegmentLength above and below
        /// to include the ticks. For example, (10,50) and (80,50) give X 10, Y 44, width 70 and
        /// height 12. No points gives an empty rectangle.
        /// </summary>
        public override RectangleF CalculateMinBoundRect()
        {
            int nPointCount = m_GraphInfo.Points.Count;
            if (nPointCount == 0)
            {
                return new RectangleF();
            }
            PointF startPt = m_GraphInfo.Points[0];
            float xMin = startPt.X;
            float yMin = startPt.Y;

            float xMax = xMin;
            float yMax = yMin;

            for (int i = 0; i < nPointCount; ++i)
            {
                PointF pt = m_GraphInfo.Points[i];
                if (xMax < pt.X)
                {
                    xMax = pt.X;
                }
                else if (xMin > pt.X)
                {
                    xMin = pt.X;
                }

                if (yMax < pt.Y)
                {
                    yMax = pt.Y;
                }
                else if (yMin > pt.Y)
                {
                    yMin = pt.Y;
                }
            }
            yMin -= m_SegmentLength;
            yMax += m_SegmentLength;
            RectangleF rectf = new RectangleF(xMin, yMin, xMax - xMin, yMax - yMin);
            return rectf;
        }
        /// <summary>
        /// Draws into a plot rectangle whose coordinates start at 0. The line appears only when the
        /// first point's Y lies strictly between 0 and rectPlot.Height, but DrawTextInRect still
        /// runs when that test fails.
        /// </summary>
        public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
        {
            if (m_GraphInfo.Points.Count != 2)
            {
                return;
            }

            float markerWidth = 1.0f;

            Pen pen = new Pen(m_GraphInfo.GraphColor, markerWidth);

            List<PointF> listPoint = GraphInfo.Points;
            PointF pt0 = listPoint[0];
            if (pt0.Y > 0)
            {
                PointF pt1 = listPoint[0];
                if (pt1.Y < rectPlot.Height)
                {
                    bool bDrawLeft = false;
                    bool bDrawRight = false;

                    PointF start;
                    PointF end;
                    PointF ptmain = listPoint[0];
                    // Ordering by X makes start the left end, so the range checks below can
                    // compare against 0 and the width.
                    if (ptmain.X < listPoint[1].X)
                    {
                        start = listPoint[0];
                        end = listPoint[1];
                    }
                    else
                    {
                        start = listPoint[1];
                        end = listPoint[0];
                    }

                    // A segment lying entirely left of 0 or right of the width leaves here,
                    // without drawing its text.
                    if (start.X > rectPlot.Width || end.X < 0)
                    {
                        pen.Dispose();
                        return;
                    }

                    // An end inside the plot keeps its position and gets a tick; an end outside is
                    // moved to the left or right edge at the same Y and gets no tick.
                    if (rectPlot.Contains(start))
                    {
                        bDrawLeft = true;
                    }
                    else
                    {
                        start = new PointF(0, start.Y);
                    }

                    if (rectPlot.Contains(end))
                    {
                        bDrawRight = true;
                    }
                    else
                    {
                        end = new PointF(rectPlot.Width, start.Y);
                    }

                    g.DrawLine(pen, start, end);

                    if (bDrawLeft)
                    {
                        PointF[] drawpointEdge = new PointF[2];
                        drawpointEdge[0].X = start.X;
                        drawpointEdge[0].Y = start.Y - m_SegmentLength;
                        drawpointEdge[1].X = start.X;
                        drawpointEdge[1].Y = start.Y + m_SegmentLength;

                        g.DrawLines(pen, drawpointEdge);

                    }

                    if (bDrawRight)
                    {
                        PointF[] drawpointEdge2 = new PointF[2];
                        drawpointEdge2[0].X = end.X;
                        drawpointEdge2[0].Y = end.Y - m_SegmentLength;
                        drawpointEdge2[1].X = end.X;
                        drawpointEdge2[1].Y = end.Y + m_SegmentLength;

                        g.DrawLines(pen, drawpointEdge2);
                    }
                }
            }

            DrawTextInRect(g, rectPlot);

            pen.Dispose();
        }
        /// <summary>
        /// Segments match only with the same point count and identical points at each index, so
        /// swapping the two endpoints makes them unequal.
        /// </summary>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool bIsEqual = true;

            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {
                bIsEqual = false;
                return bIsEqual;
            }

            for (int i = 0; i < this.GraphInfo.Points.Count; ++i)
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
