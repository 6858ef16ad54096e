/*
 * Reuses the vertical divider's data, labels, hit tests and text layout, overriding only the
 * drawing. The shape appears as a red horizontal line at the first point's Y, with the area below
 * it, down to the bottom of the bound, shaded in translucent black.
 */
using System.Drawing;

namespace ZalriVel
{
  //-----------------------------Horizontal_Threshold-------------------------
  internal class GraphHorizontal_Threshold : GraphVertical
  {
    public GraphHorizontal_Threshold()
      : base()
    {
    }

    public override void DrawSelect(Graphics graphics, RectangleF rect)
    {
    }


    public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
    {
      const int penWidth = 1;
      Pen gpPen;
      gpPen = new Pen(Color.Red, (float)penWidth);
      // Alpha 88 out of 255 keeps the shade partly transparent over the data beneath it.
      Brush solidBrush = new SolidBrush(Color.FromArgb(88, Color.Black));
      if (Select == true)
      {
        gpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
        gpPen.DashPattern = new float[] { 5.0f, 5.0f };
      }
      float fLeft, fTop, fRight, fBottom;
      fTop = drawBound.Top;
      fBottom = drawBound.Bottom;
      fLeft = drawBound.Left;
      fRight = drawBound.Right;
      PointF[] pts = new PointF[2];
      PointF pt = m_GraphInfo.Points[0];
      pts[0].X = fLeft;
      pts[0].Y = pt.Y;
      pts[1].X = fRight;
      pts[1].Y = pt.Y;
      if (pt.Y > inflateBound.Top && pt.Y < inflateBound.Bottom)  //绘制在矩形最Top边会很丑，超出这个范围不绘制。
      {
        graphics.DrawLines(gpPen, pts);
        graphics.FillRectangle(solidBrush, fLeft, pt.Y, fRight - fLeft, fBottom - pt.Y);
      }
      gpPen.Dispose();
      solidBrush.Dispose();
    }
  }
}
