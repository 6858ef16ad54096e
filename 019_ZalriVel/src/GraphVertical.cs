/*
 * Draws and hit-tests a vertical divider at the X of the first stored point. The divider splits
 * the plot into a left part (index 0) and a right part (index 1), each with its own label. The
 * constructor binds two GraphText objects to the GraphTextInfo instances held in the shape data,
 * so the positions FindTextPosition writes are the ones GraphText.Draw reads. DrawText draws a
 * label only when QuadVisualStateInRect finds plot area on that label's side of the line.
 */
using System;
using System.Drawing;

namespace ZalriVel
{
  //-----------------------------Vertical-------------------------
  internal class GraphVertical : GraphObject
  {
    public GraphVertical()
      : base()
    {
      int nCount = 2;
      // Replaces the single default label with two: label 0 describes the left part and label 1
      // the right part.
      m_GraphInfo.ConstructText(nCount);
      m_GraphTexts = new GraphText[nCount];
      for (int i = 0; i < nCount; ++i)
      {
        m_GraphTexts[i] = new GraphText();
        m_GraphTexts[i].GraphTextInfo = m_GraphInfo.GraphTextInfos[i];
      }
    }

    public override void DrawSelect(Graphics graphics, RectangleF rect)
    {
    }

    public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
    {
      const int penWidth = 1;
      Pen gpPen;
      gpPen = new Pen(m_GraphInfo.GraphColor, (float)penWidth);
      // The line spans the full height of drawBound at the point's X; a selected divider is drawn
      // with 5-pixel dashes and 5-pixel gaps.
      if (Select == true)
      {
        gpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
        gpPen.DashPattern = new float[] { 5.0f, 5.0f };
      }
      PointF[] pts = new PointF[2];
      float fTop, fBottom;
      fTop = drawBound.Top;
      fBottom = drawBound.Bottom;
      PointF pt = m_GraphInfo.Points[0];
      pts[0].X = pt.X;
      pts[0].Y = fTop;
      pts[1].X = pt.X;
      pts[1].Y = fBottom;

      if (pt.X > inflateBound.Left && pt.X < inflateBound.Right)  //绘制在矩形最右边会很丑，超出这个范围不绘制。
      {
        graphics.DrawLines(gpPen, pts);
      }
      gpPen.Dispose();
    }

    public override bool IsCanAdd()
    {
      return false;
    }

    public override bool IsCanDelete()
    {
      return false;
    }

    /// <summary>
    /// Part 0 is everything at or left of the line and part 1 everything at or right of it, so a
    /// point exactly on the line counts for both; any other part index gives false. Example: with
    /// the line at X=100, pt.X=100 is in parts 0 and 1.
    /// </summary>
    public override bool IsPointInGraph(System.Drawing.Point pt, int indexPart)
    {
      bool bRet = false;
      PointF pt1 = m_GraphInfo.Points[0];
      switch (indexPart)
      {
        case 0:   //0部分，起始部分。
          if (pt.X <= pt1.X)
            bRet = true;
          break;
        case 1:    //1部分，终止部分。
          if (pt.X >= pt1.X)
            bRet = true;
          break;
      }

      return bRet;
    }

    public override bool IsGraphVisible(System.Drawing.Point pt)
    {
      return true;
    }

    public override bool IsNearPoint(Point pt, int nDistance)
    {
      return false;
    }

    /// <summary>
    /// Only horizontal distance counts, because the line spans the full height. Example: line at
    /// X=100 and nDistance=3 accept X from 97 to 103 at any Y.
    /// </summary>
    public override bool IsNearEdge(Point pt, int nDistance)
    {
      PointF ptFixed = m_GraphInfo.Points[0];
      if (pt.X >= ptFixed.X - nDistance && pt.X <= ptFixed.X + nDistance)
        return true;
      return false;
    }

    public override bool IsNearText(Point pt, int nDistance)
    {
      return false;
    }

    /// <summary>
    /// Label 0 is pinned to the top-left corner and label 1 is right-aligned in the top-right
    /// corner, both inset by 4 pixels.
    /// </summary>
    public override void FindTextPosition(Graphics graphics, RectangleF drawBound)
    {
      RectangleF rectPlot = drawBound;
      SizeF szText;
      int nOffset = 4;
      StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
      sf.LineAlignment = StringAlignment.Near;
      sf.Alignment = StringAlignment.Near;
      {
        m_GraphInfo.SetGraphTextPosition(0, new PointF(rectPlot.Left + nOffset, rectPlot.Top + nOffset));
      }

      {
        // Label 1 is cut to the usable width before measuring, so its width matches the text that
        // will be drawn. Example: Right=500 and a 60-wide text place it at X=436.
        string strText = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text, m_GraphInfo.GetGraphTextFont(1), sf, (int)drawBound.Width - 2 * nOffset, graphics, false);
        szText = graphics.MeasureString(strText, m_GraphInfo.GetGraphTextFont(1), 1024, sf);
        m_GraphInfo.SetGraphTextPosition(1, new PointF(rectPlot.Right - szText.Width - nOffset, rectPlot.Top + nOffset));
      }
      sf.Dispose();
    }

    public override bool MoveEdgeNear(Point pt, int idxEdge)
    {
      PointF ptFixed = m_GraphInfo.Points[0];
      // PointF is a value type, so the changed copy must be stored back into the list. That store
      // bypasses the Points setter, which is why the stamp is bumped explicitly below.
      ptFixed.X = (float)pt.X;
      m_GraphInfo.Points[0] = ptFixed;
      this.TimeStamp.Modify();
      return true;
    }

    public override void DrawGraphInRect(System.Drawing.Graphics g, System.Drawing.RectangleF rectPlot)
    {
      // With no points, neither the line nor the labels are drawn.
      if (m_GraphInfo.Points.Count < 1)
        return;

      float fT = rectPlot.Top;
      float fB = rectPlot.Bottom;

      PointF[] pts = new PointF[2];
      PointF ptInfo = m_GraphInfo.Points[0];
      float gpPenWidth = (float)1;
      using (Pen gpPen = new Pen(m_GraphInfo.GraphColor, gpPenWidth))
      {
        if (ptInfo.X > rectPlot.Left && ptInfo.X < rectPlot.Right)
        {
          pts[0].X = ptInfo.X;
          pts[0].Y = fT;
          pts[1].X = ptInfo.X;
          pts[1].Y = fB;

          g.DrawLines(gpPen, pts);
        }
      }
      DrawTextInRect(g, rectPlot);
    }

    /// <summary>
    /// Draws both labels straight from the stored text info, without the GraphText objects or their
    /// stored positions, using the same corner layout as FindTextPosition. Each label gets a
    /// background rectangle of its measured size under the text.
    /// </summary>
    public override void DrawTextInRect(System.Drawing.Graphics g, System.Drawing.RectangleF rectPlot)
    {
      RectangleF drawBound = rectPlot;
      int nOffset = 4;

      StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
      sf.LineAlignment = StringAlignment.Near;
      sf.Alignment = StringAlignment.Near;

      bool[] bVisualStare = QuadVisualStateInRect(rectPlot);
      if (bVisualStare[0])
      {
        string strText = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[0].Text, m_GraphInfo.GraphTextInfos[0].TextFont, sf, (int)drawBound.Width - 2 * nOffset, g, true);
        SizeF szText = g.MeasureString(strText, m_GraphInfo.GetGraphTextFont(0), 1024, sf);
        Brush brushText = new SolidBrush(m_GraphInfo.GraphTextInfos[0].TextDrawColor);
        PointF ptPosition = new PointF(drawBound.Left + nOffset, drawBound.Top + nOffset);
        g.FillRectangle(GraphText.BrushTextBackGround, new RectangleF(ptPosition, szText));
        g.DrawString(strText, m_GraphInfo.GraphTextInfos[0].TextFont, brushText, ptPosition, sf);
        brushText.Dispose();
      }

      if (bVisualStare[1])
      {
        string strText = GraphText.CutStringIntoDisplayLength(m_GraphInfo.GraphTextInfos[1].Text, m_GraphInfo.GraphTextInfos[1].TextFont, sf, (int)drawBound.Width - 2 * nOffset, g, false);
        SizeF szText = g.MeasureString(strText, m_GraphInfo.GetGraphTextFont(1), 1024, sf);
        Brush brushText = new SolidBrush(m_GraphInfo.GraphTextInfos[1].TextDrawColor);
        PointF ptPosition = new PointF(drawBound.Right - szText.Width - nOffset, drawBound.Top + nOffset);
        g.FillRectangle(GraphText.BrushTextBackGround, new RectangleF(ptPosition, szText));
        g.DrawString(strText, m_GraphInfo.GraphTextInfos[1].TextFont, brushText, ptPosition, sf);
        brushText.Dispose();
      }
      sf.Dispose();
    }

    /// <summary>
    /// Only the first point is compared, after checking that both shapes hold the same number of
    /// points.
    /// </summary>
    public override bool CoordinateIsEqual(IGraph compareGraph)
    {
      bool bRet = false;
      if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
        return bRet;

      if (this.GraphInfo.Points[0] == compareGraph.GraphInfo.Points[0])
        bRet = true;

      return bRet;
    }

    /// <summary>
    /// In user-defined mode, a false result from UpdateNamePositionUserDefined skips all labels.
    /// Otherwise each label's display rectangle is reset to its computed rectangle, unless that
    /// path reported drawing by definition.
    /// </summary>
    public override void DrawText(System.Drawing.Graphics graphics, System.Drawing.RectangleF drawBound, System.Drawing.RectangleF inflateBound)
    {
      bool bDrawByDefine = false;
      int nOffset = 4;
      if (m_GraphInfo.NamePositionUserDefine == false)
        FindTextPosition(graphics, drawBound);
      else
      {
        if (UpdateNamePositionUserDefined(graphics, ref drawBound,
          ref bDrawByDefine) == false)
          return;
      }

      bool[] bVisualStare = QuadVisualStateInRect(drawBound);
      for (int i = 0; i < m_GraphInfo.GraphTextCount; ++i)
      {
        if (bDrawByDefine == false)
          m_GraphInfo.GraphTextInfos[i].TextDisplayRect = m_GraphInfo.GraphTextInfos[i].TextRectangle;
        if (bVisualStare[i])
        {
          if (i == 0)
            m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nOffset, true);
          else
            m_GraphTexts[i].Draw(graphics, inflateBound, (int)drawBound.Width - 2 * nOffset, false);
        }
      }
    }

    /// <summary>
    /// 将数据显示矩形分割成两个矩形，QuadVisualState[0]为文本0是否可见，QuadVisualState[1]为文本1是否可见.
    /// </summary>
    /// <param name="rect">显示矩形</param>
    /// <returns></returns>
    bool[] QuadVisualStateInRect(RectangleF rect)
    {
      // Label 0 needs plot area left of the line and label 1 plot area right of it. Example: with
      // a bound from 0 to 500 and the line at X=0, only label 1 is shown.
      bool[] bRet = new bool[2];
      PointF ptFixed = GraphInfo.Points[0];
      if (ptFixed.X > rect.Left)
      {
        bRet[0] = true;
      }
      if (GraphInfo.Points[0].X < rect.Right)
      {
        bRet[1] = true;
      }
      return bRet;
    }
  }
}
