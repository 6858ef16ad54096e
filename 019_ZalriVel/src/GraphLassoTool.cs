/*
 * Keeps a freehand lasso region in GraphInfo.Points: the user's sampled points come first,
 * followed by PointCountInterpolation interpolated points appended at the end. While the user is
 * drawing, DrawTempGraph traces the raw points as an open line. Once the lasso is finished,
 * DrawGraph draws a closed outline and uses the interpolated tail when one exists. Hit tests and
 * coordinate comparison look only at the leading user points, so the interpolated tail does not
 * affect them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphLassoTool : GraphObject
    {
        public GraphLassoTool()
            : base()
        {
            SelectedChangeAreaIndex = -1;
        }

        /// <summary>
        /// Selection shows only the resize decoration, with no per-vertex handles as the polygon
        /// has.
        /// </summary>
        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
            DrawResizeSomething(graphics);
        }
        public void DrawTempGraph(Graphics graphics)
        {
            // Fewer than three points cannot outline an area, so nothing is drawn yet.
            if (GraphInfo.Points.Count < 3)
            {
                return;
            }

            float markerWidth = 1.0f;

            Pen pen = new Pen(GraphInfo.GraphColor, markerWidth);
            if (Select)
            {
                pen.DashStyle = DashStyle.Custom;
                // Custom dash of 2 units on and 5 off, scaled by pen width, marks the lasso as
                // selected.
                pen.DashPattern = new float[]{ 2, 5 };
            }
            List<PointF> listPoint = GraphInfo.Points;
            PointF[] drawpoint = new PointF[listPoint.Count];

            for (int i = 0; i < listPoint.Count; ++i)
            {
                drawpoint[i] = listPoint[i];
            }
            // DrawLines leaves the path open; the closing edge appears only in DrawGraph.
            graphics.DrawLines(pen, drawpoint);
            pen.Dispose();
        }
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            if (GraphInfo.Points.Count < 3)
            {
                return;
            }

            float markerWidth = 1.0f;

            List<PointF> listPoint = GraphInfo.Points;
            PointF[] drawpoint = null;
            // With no interpolated points the raw points form the outline; otherwise only the
            // trailing PointCountInterpolation entries are used. For example, 5 user points and 40
            // interpolated give Count 45 and nStart 5, so Points[5..44] are drawn.
            if (GraphInfo.PointCountInterpolation == 0)
            {
                drawpoint = new PointF[listPoint.Count];
                for (int i = 0; i < listPoint.Count; ++i)
                {
                    drawpoint[i] = listPoint[i];
                    // A single point outside inflateBound skips the whole lasso rather than
                    // clipping it.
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

            Pen pen = new Pen(GraphInfo.GraphColor, markerWidth);
            if (Select)
            {
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = new float[] { 2, 5 };
            }
            graphics.DrawPolygon(pen, drawpoint);
            pen.Dispose();
        }

        public override bool CalcInterpolationPoint()
        {
            return Interpolation();
        }
        public override bool IsPointInGraph(Point pt)
        {
            // Only user points count, and a lasso with fewer than three of them has no interior.
            int nCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nCount < 3)
            {
                return false;
            }
            return ZalriVel_GeometryUtil.IsPointInPolygon(pt, m_GraphInfo.Points, nCount);
        }
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool bIsEqual = true;

            // Equality needs the same number of user points and identical coordinates at each
            // index, in order; interpolated points are not compared.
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
