/*
 * Draws and hit-tests a freehand lasso outline held in GraphInfo.Points. DrawTempGraph strokes an
 * open polyline through the points, while DrawGraph closes a polygon and draws nothing unless
 * every chosen point lies inside inflateBound. Both need at least three points and use a dashed
 * pen (2 on, 5 off) while Select is set. IsPointInGraph and CoordinateIsEqual look only at the
 * first Count minus PointCountInterpolation points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{		
	class GraphLassoTool : GraphObject
	{
		public GraphLassoTool()
		{
			SelectedChangeAreaIndex = -1;
		}

		public override void DrawSelect( Graphics graphics , RectangleF rect )
		{
			DrawResizeSomething(graphics);
		}

		/// <summary>
		/// Open outline used while the lasso is still being drawn; below three points nothing is
		/// drawn, and the pen is disposed after the single DrawLines call.
		/// </summary>
		public void DrawTempGraph(Graphics graphics)
		{

			if (GraphInfo.Points.Count < 3)
				return;

			float tPenSize = 1.0f;
			Pen tPen = new Pen( GraphInfo.GraphColor , tPenSize );
			if (Select)
			{
				tPen.DashStyle = DashStyle.Custom;
				tPen.DashPattern = new float[] { 2, 5 };
			}

			List<PointF> tPoints = GraphInfo.Points;
			PointF[] tPointArray = new PointF[ tPoints.Count ];

			for(int i = 0 ; i < tPoints.Count ; i++)
			{
				tPointArray[i] = tPoints[i];
			}

			graphics.DrawLines(tPen, tPointArray);
			tPen.Dispose();
		}


		public override void DrawGraph( Graphics graphics , RectangleF drawBound , RectangleF inflateBound )
		{

			if (GraphInfo.Points.Count < 3)
				return;

			float tPenSize = 1.0f;
			

			//==========================================================
			//1. 先找到Graph上的所有点．
			//2. 若有点超出边界就不画．
			//==========================================================
			List<PointF> tPoints = GraphInfo.Points;
			PointF[] tPointArray = null;
			// With no interpolation count all points form the polygon; otherwise only the last
			// PointCountInterpolation points do, e.g. 10 points and a count of 4 give indices 6 to
			// 9.
			if (GraphInfo.PointCountInterpolation == 0)
			{
				tPointArray = new PointF[tPoints.Count];
				for( int i = 0 ; i < tPoints.Count ; i++ )
				{
					tPointArray[i] = tPoints[i];
					if( !inflateBound.Contains( tPointArray[i] ) ) 
					{
						// One point outside inflateBound cancels the whole drawing, so the polygon
						// is never drawn partly.
						return ;
					}
				}
			}
			else 
			{
				tPointArray = new PointF[GraphInfo.PointCountInterpolation];
				int start = tPoints.Count - GraphInfo.PointCountInterpolation;
				for( int i = 0 ; i < GraphInfo.PointCountInterpolation ; i++ )
				{
					tPointArray[i] = tPoints[i + start];
					if( !inflateBound.Contains( tPointArray[i] ) ) 
					{
						return ;
					}
				}
			}


			Pen tPen = new Pen( GraphInfo.GraphColor , tPenSize );
			if (Select)
			{
				tPen.DashStyle = DashStyle.Custom;
				tPen.DashPattern = new float[] { 2, 5 };
			}			
			graphics.DrawPolygon(tPen, tPointArray);
			tPen.Dispose();

		}

		public override bool CalcInterpolationPoint()
		{
			return Interpolation();
		}

		public override bool IsPointInGraph( Point pt )
		{
			// Points beyond this count are left out of the hit test; with under three remaining
			// points nothing can be inside.
			int pointcount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;	//2018-04-16_Interpolation
			if( pointcount < 3 ) return false;

			return ZalriVel_GeometryUtil.IsPointInPolygon( new Point( pt.X , pt.Y ) , m_GraphInfo.Points , pointcount );
		}

		public override bool CoordinateIsEqual( IGraph compareGraph )
		{
			//比較兩個座標是否一致．
			bool Ret = true;

			// Each count subtracts its own graph's PointCountInterpolation.
			if (GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation != compareGraph.GraphInfo.Points.Count - compareGraph.GraphInfo.PointCountInterpolation)
			{
				Ret = false;
				return Ret;
			}

			// The comparison is ordered and exact, so the same outline starting at another point
			// counts as different.
			for (int i = 0; i < m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation; i++)
			{
				if (GraphInfo.Points[i] != compareGraph.GraphInfo.Points[i])
				{
					Ret = false;
					break;
				}
			}
			return Ret;
		}
	}
}
