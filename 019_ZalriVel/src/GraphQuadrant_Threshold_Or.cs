/*
 * Draws a crosshair that marks a threshold area. Both lines are always red, whatever GraphColor
 * holds, and the area left of the vertical line and below the horizontal one gets a translucent
 * black fill. DrawSelect draws nothing, so selection shows only as dashed lines. Labels and
 * dragging come from GraphQuadrant unchanged.
 */
using System.Windows.Forms;
using System.Drawing;
using ZalriVel;

namespace ZalriVel
{
    internal class GraphQuadrant_Threshold_Or : GraphQuadrant
    {
        public GraphQuadrant_Threshold_Or()
        { }

        public override void DrawSelect(Graphics graphics, RectangleF rect)
        {

        }

        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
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
            myPen = new Pen(Color.Red, width);
            // Alpha 88 of 255 makes the fill roughly one third opaque.
            SolidBrush brush = new SolidBrush(Color.FromArgb(88, Color.Black));
            //선택 시 점선으로 그림
            if (Select)
            {
                myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                myPen.DashPattern = new float[] { 5.0F, 5.0F };
            }
            //영역 안에 있다면 그림
            if (point.X > inflateBound.Left && point.X < inflateBound.Right && point.Y > inflateBound.Top && point.Y < inflateBound.Bottom)
            {
                //수직선 그림
                graphics.DrawLines(myPen, ptVertical);
                //수평선 그림
                graphics.DrawLines(myPen, ptHorizontal);
                // Lines and fill appear only when the crossing is strictly inside inflateBound on
                // both axes, not on each axis separately as in GraphQuadrant. The fill runs from
                // drawBound's left to X and from Y down to the bottom; with left 0, bottom 200 and
                // crossing 80,50, that is an 80 by 150 box.
                graphics.FillRectangle(brush, fLeft, point.Y, point.X - fLeft, fBottom - point.Y);
            }          
            //사용한 펜 객체 소멸
            myPen.Dispose();
            brush.Dispose();
        }
    }
    
}
