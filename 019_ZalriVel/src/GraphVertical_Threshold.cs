/*
 * Draws a vertical threshold line at the X of the first gate point, running the full height of
 * drawBound, and shades with translucent black the band from the left edge of drawBound up to that
 * line. The line is red, and dashed while the graph is selected. Nothing is drawn when the line's
 * X lies outside inflateBound.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
	[Serializable]
	internal class GraphVertical_Threshold : GraphVertical
    {
		//--------------------------------------------------------------------------
		// Default Constructor
		//--------------------------------------------------------------------------
		public GraphVertical_Threshold():base()
		{
		}

		public override void DrawSelect(System.Drawing.Graphics graphics, RectangleF rect)
		{

		}   
		//--------------------------------------------------------------------------
		// DrawGraph
		// Draws the threshold line in the histogram 
		//--------------------------------------------------------------------------
		public override void DrawGraph(System.Drawing.Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
		{					
			float nPenWidth = 1.0f;
			Pen pen = new Pen(Color.Red, nPenWidth);
			// Alpha 88 of 255 keeps the plot visible through the shaded region.
			Brush graphmask = new SolidBrush(Color.FromArgb(88, Color.Black)) ;

			// Draw the Hinged Line
			if(Select)
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 5,5};
			}

			float nTop = drawBound.Top ;
			float nLeft = drawBound.Left;
			float bottom = drawBound.Bottom ;

			PointF[] pts = new PointF[2];
			PointF pt0 = m_GraphInfo.Points[0];

			pts[0].X = pt0.X;
			pts[0].Y = nTop;
			pts[1].X = pt0.X;
			pts[1].Y = bottom;

			// The bounds test is strict, so a line exactly on either edge of inflateBound is not
			// drawn and its shading is skipped too.
			if(pt0.X > inflateBound.Left && pt0.X < inflateBound.Right)
			{
				graphics.DrawLines(pen,pts);
				// The width pt0.X - nLeft covers only the part left of the line; with
				// drawBound.Left = 10 and pt0.X = 60 the shaded band is 50 wide.
				graphics.FillRectangle(graphmask, nLeft, nTop, pt0.X - nLeft , bottom - nTop) ;
			}

			pen.Dispose();
			graphmask.Dispose();
		}
    }
}
