/*
 * Draws a graph made of a single x coordinate, Points[0], as a vertical line across the full
 * height of the drawing area, with two labels. Label 0 sits in the top-left corner and is cut from
 * the right; label 1 is right-aligned in the top-right corner and is cut from the left. Each label
 * is shown only on a side where the line leaves room: left of the line for label 0, right of it
 * for label 1. Hit testing uses only x, and points can be dragged but never added or deleted.
 * DrawText places labels (automatically or via the user-defined path), copies positions into the
 * display rectangles, and lets GraphText draw. DrawGraphInRect/DrawTextInRect paint directly
 * without updating the stored label rectangles.
 */
using System;
using System.Linq;
using System.Drawing;

namespace ZalriVel
{
    class GraphVertical : GraphObject
    {
        #region member
        /// <summary>
        /// Each GraphText is given the same GraphTextInfo object that m_GraphInfo holds. Sizes
        /// written by GraphText.Draw are therefore visible through m_GraphInfo.
        /// </summary>
        public GraphVertical()
        {
            int textCount = 2;
            m_GraphInfo.ConstructText(textCount);
            m_GraphTexts = new GraphText[textCount];
            for (int i = 0; i < textCount; i++)
            {
                m_GraphTexts[i] = new GraphText();
                m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
            }
        }

        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
        }

        // drawBoundは、描画領域
        // inflateBoundは、本だけ大きな領域
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {

            // When selected, the line is dashed 5 on, 5 off; otherwise it is solid in the graph
            // colour.
            float pen_thickness = 1.0f;

            Pen pen = new Pen(m_GraphInfo.GraphColor, pen_thickness);
            if (Select)
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pen.DashPattern = new float[] { 5, 5 };
            }

            float top = drawBound.Top;
            float bottom = drawBound.Bottom;

            PointF[] points = new PointF[2];
            {
                PointF pt = m_GraphInfo.Points[0];
                points[0].X = pt.X;
                points[0].Y = top;
                points[1].X = pt.X;
                points[1].Y = bottom;

                // Both edges are excluded, so a line exactly on the inflated border is not drawn.
                if (pt.X > inflateBound.Left && pt.X < inflateBound.Right)
                {
                    graphics.DrawLines(pen, points);
                }
            }
            pen.Dispose();
        }
        #endregion

        #region IGraph users

        public override bool IsCanAdd()
        {
            return false;
        }

        public override bool IsCanDelete()
        {
            return false;
        }

        public override bool IsNearPoint(Point pt, int nDistance)
        {
            return false;
        }

        /// <summary>
        /// The y coordinate is ignored because the line spans the whole height. With the line at
        /// x=100 and nDistance 3, any x from 97 to 103 inclusive counts as near.
        /// </summary>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            PointF point_one = m_GraphInfo.Points[0];
            if (pt.X >= point_one.X - nDistance &&
                pt.X <= point_one.X + nDistance)
            {
                return true;
            }
            return false;
        }

        public override bool IsNearText(Point pt, int nDistance)
        {
            return false;
        }

        /// <summary>
        /// Part 0 is the half-plane left of the line and part 1 the half-plane right of it. A point
        /// exactly on the line belongs to both; any other part index returns false.
        /// </summary>
        public override bool IsPointInGraph(Point pt, int indexPart)
        {
            bool bInGraph = false;
            PointF pointOne = m_GraphInfo.Points[0];
            switch (indexPart)
            {
                case 0:
                    if (pt.X <= pointOne.X)
                    {
                        bInGraph = true;
                    }
                    break;
                case 1:
                    if (pt.X >= pointOne.X)
                    {
                        bInGraph = true;
                    }
                    break;
                default:
                    break;
            }
            return bInGraph;
        }

        public override bool IsGraphVisible(Point pt)
        {
            return true;
        }

        /// <summary>
        /// Both labels sit 4 pixels below the top. Label 1 is right-aligned: its text is first cut
        /// from the left to drawBound.Width minus 8, then measured. With a right edge of 500 and a
        /// width of 60, its x becomes 436.
        /// </summary>
        public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
        {
            RectangleF bound = drawBound;
            int paddingInPixel = 4;
            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Alignment = StringAlignment.Near;

            m_GraphInfo.SetGraphTextPosition(0, new PointF(bound.Left + paddingInPixel, bound.Top + paddingInPixel));

            string text1 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text, m_GraphInfo.GetGraphTextFont(1), stringFormat, (int)drawBound.Width - paddingInPixel * 2, graphics, false);
            SizeF size = graphics.MeasureString(text1, m_GraphInfo.GetGraphTextFont(1), 1024, stringFormat);
            m_GraphInfo.SetGraphTextPosition(1, new PointF(bound.Right - size.Width - paddingInPixel, bound.Top + paddingInPixel));
            stringFormat.Dispose();
        }

        /// <summary>
        /// Only X follows the cursor and idxEdge is not used. Points[0] yields a PointF copy, so
        /// the changed value has to be written back.
        /// </summary>
        public override bool MoveEdgeNear(Point pt, int idxEdge)
        {
            PointF point = m_GraphInfo.Points[0];
            point.X = pt.X;
            m_GraphInfo.Points[0] = point;
            TimeStamp.Modify();
            return true;
        }


        public override void DrawGraphInRect(Graphics g, RectangleF rectPlot)
        {
            // With no points there is no x to draw, so neither the line nor the labels are
            // painted.
            if (m_GraphInfo.Points.Count < 1)
            {
                return;
            }

            float left = rectPlot.Left;
            float top = rectPlot.Top;
            float right = rectPlot.Right;
            float bottom = rectPlot.Bottom;
            PointF[] points = new PointF[2];
            {
                PointF pt = m_GraphInfo.Points[0];
                // The line is drawn without the selection dash, and both edges are excluded. The
                // labels below are drawn whether or not the line is visible.
                if(pt.X > rectPlot.Left && pt.X < rectPlot.Right)
                {
                    points[0].X = pt.X;
                    points[0].Y = top;
                    points[1].X = pt.X;
                    points[1].Y = bottom;
                    float pen_thickness = 1.0f;
                    Pen pen = new Pen(m_GraphInfo.GraphColor, pen_thickness);
                    g.DrawLines(pen, points);
                    pen.Dispose();
                }
            }
            DrawTextInRect(g, rectPlot);
        }

        /// <summary>
        /// Repeats the corner layout of FindTextPosition but paints directly with the shared
        /// background brush. The background box is not inflated and nothing is stored back into the
        /// label info.
        /// </summary>
        public override void DrawTextInRect(Graphics g, RectangleF rectPlot)
        {
            RectangleF bound = rectPlot;
            int paddingInPixel = 4;
            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Alignment = StringAlignment.Near;

            // Element 0 is true when the line lies right of the left edge, element 1 when it lies
            // left of the right edge. A label is painted only when its side has room.
            bool[] quad_state = QuadVisualStateInRect(rectPlot);
            if (quad_state[0])
            {
                string text1 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text, m_GraphInfo.GraphTextInfos[0].TextFont, stringFormat, (int)bound.Width - paddingInPixel * 2, g, true);
                SizeF size = g.MeasureString(text1, m_GraphInfo.GetGraphTextFont(0), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
                PointF point = new PointF(bound.Left + paddingInPixel, bound.Top + paddingInPixel);
                g.FillRectangle(GraphText.BrushTextBackGround, new RectangleF(point, size));
                g.DrawString(text1, m_GraphInfo.GraphTextInfos[0].TextFont, brush, point, stringFormat);
                brush.Dispose();
            }
            if (quad_state[1])
            {
                string text1 = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text, m_GraphInfo.GraphTextInfos[1].TextFont, stringFormat, (int)bound.Width - paddingInPixel * 2, g, false);
                SizeF size = g.MeasureString(text1, m_GraphInfo.GetGraphTextFont(1), 1024, stringFormat);
                Brush brush = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
                PointF point = new PointF(bound.Right - size.Width - paddingInPixel, bound.Top + paddingInPixel);
                g.FillRectangle(GraphText.BrushTextBackGround, new RectangleF(point, new SizeF(size.Width, size.Height)));
                g.DrawString(text1, m_GraphInfo.GraphTextInfos[1].TextFont, brush, point, stringFormat);
                brush.Dispose();
            }

            stringFormat.Dispose();
        }

        /// <summary>
        /// Compares point counts, then only the first point, using exact float equality.
        /// </summary>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool bIsEqual = false;
            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {
                return bIsEqual;
            }
            if (this.GraphInfo.Points[0] == compareGraph.GraphInfo.Points[0])
            {
                bIsEqual = true;
            }
            return bIsEqual;
        }

        // drawBoundは、描画領域
        // inflateBoundは、本だけ大きな領域
        public override void DrawText(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            // Stays false on the automatic path. The user-defined path may set it to keep display
            // rectangles already moved there.
            bool bTextPointMoved = false;
            int paddingInPixel = 4;

            if (m_GraphInfo.NamePositionUserDefine == false)
            {
                FindTextPosition(graphics, drawBound);
            }
            else
            {
                // A false result skips all label drawing for this pass.
                if (UpdateNamePositionUserDefined(graphics, ref drawBound, ref bTextPointMoved) == false)
                {
                    return;
                }
            }
            // The loop indexes this two-element array, one entry per label built in the
            // constructor.
            bool[] quad_state = QuadVisualStateInRect(drawBound);
            for (int i = 0; i < m_GraphInfo.GraphTextCount; i++)
            {
                if (!bTextPointMoved)
                {
                    // Without a move, the display rectangle takes the computed position and size
                    // before GraphText.Draw overwrites its size with the measured one.
                    m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
                }
                if (quad_state[i])
                {
                    // Label 0 is cut from the right and keeps its beginning; label 1 is cut from
                    // the left and keeps its end, matching their corners. Visibility is tested
                    // against inflateBound, while truncation uses drawBound.Width minus 8.
                    if (i == 0)
                    {
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - paddingInPixel * 2, true);
                    }
                    else
                    {
                        m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - paddingInPixel * 2, false);
                    }
                }
            }
        }

        /// <summary>
        /// With a rectangle from 0 to 400 and the line at x=0, the result is [false, true]: only
        /// the right label shows. At x=200 both show.
        /// </summary>
        bool[] QuadVisualStateInRect(RectangleF rect)
        {
            bool[] quad_state = new bool[2];
            if (this.GraphInfo.Points[0].X > rect.Left)
            {
                quad_state[0] = true;
            }
            if (this.GraphInfo.Points[0].X < rect.Right)
            {
                quad_state[1] = true;
            }
            return quad_state;
        }

        #endregion
    }
}
