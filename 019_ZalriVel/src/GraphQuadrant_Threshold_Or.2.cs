/*
 * Quadrant variant that draws its crossing in red, shows no selection marks and shades one region
 * with translucent black.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    /// <summary>
    /// 4분면, 4분할 툴 클래스
    /// </summary>
    class GraphQuadrant_Threshold_Or : GraphQuadrant
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public GraphQuadrant_Threshold_Or() : base()
        {
        }

        /// <summary>
        /// Select 표시를 그리지 않는다.
        /// </summary>
        /// <param name="graphics"></param>
        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {
        }

        /// <summary>
        /// Draw4분면, 4분할(하나씩 가능)
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="drawBound">그리기에 사용하는 Bounding Box</param>
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            // As in the base DrawGraph, drawing happens only when the list holds at most one
            // point.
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
            Pen penGraph = new Pen(Color.Red, draw_graph_width);
            // An alpha of 0x58, which is 88 of 255, lets the plot show through the black fill.
            Brush brushCalc = new SolidBrush(Color.FromArgb(0x58, 0x00, 0x00, 0x00));

            // Selected일 경우 Point에 표시하기위해서 보조선을 이어서 그린다.
            if (Select)
            {
                penGraph.DashStyle = DashStyle.Custom;
                penGraph.DashPattern = new float[] { 5, 5 };
            }


            // Unlike the base class, both coordinates must lie strictly inside inflateBound. When
            // they do, both lines and the fill are drawn together; otherwise nothing is drawn.
            if (_pos.X > inflateBound.Left && _pos.X < inflateBound.Right && _pos.Y > inflateBound.Top && _pos.Y < inflateBound.Bottom)
            {
                graphics.DrawLines(penGraph, pVertical);
                graphics.DrawLines(penGraph, pHorizontal);

                // The fill spans from drawBound's left edge to the crossing's X, and from the
                // crossing's Y to drawBound's bottom. With left 0, bottom 200 and the crossing at
                // (80, 50), it covers (0, 50) with size 80 by 150.
                graphics.FillRectangle(brushCalc, fLeft, _pos.Y, _pos.X - fLeft, fBottom - _pos.Y);
            }

            // pen_graph dispode
            penGraph.Dispose();
            brushCalc.Dispose();
        }
    }
}
