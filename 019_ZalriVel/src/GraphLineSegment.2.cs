/*
 * Draws and edits a two-point segment whose handles move only sideways. DrawGraph clamps each
 * end's X to inflateBound and strokes the line. It then marks both ends with vertical lines: full
 * plot height while IsDrawing or Select is set, otherwise short ticks m_SegmentLength above and
 * below. Hit tests check X ranges and, for the edge, the second point's Y. MovePointNear changes
 * only X and calls TimeStamp.Modify. DrawGraphInRect is a separate clipped rendering into a plot
 * rectangle that also draws text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
	class GraphLineSegment : GraphObject
	{
		public bool IsDrawing { get; set; }
		/// <summary>
		/// Half-length of the end ticks and the vertical padding of the bounding rectangle; 6 gives
		/// ticks 12 pixels long.
		/// </summary>
		private int m_SegmentLength = 6;

		#region 初始化
		public GraphLineSegment()
		{
			IsDrawing = false; 
		}
		#endregion
		public override void DrawGraph( Graphics graphics , RectangleF drawBound , RectangleF inflateBound )
		{
			// Anything but exactly two points draws nothing, since the end markers index points 0
			// and 1.
			if( m_GraphInfo.Points.Count != 2 ) return;
			float tPenSize = 1.0f;

			Pen tPen;
			// AutoLineSegment lines are drawn 2 pixels wide, others 1.
			if (GraphInfo.Type == GraphType.AutoLineSegment)
			{
				tPen = new Pen(m_GraphInfo.GraphColor, 2.0f);
			}
			else
			{
				tPen = new Pen(m_GraphInfo.GraphColor, tPenSize);
			}


			if (Select)
			{
				tPen.DashStyle = DashStyle.Custom;
				tPen.DashPattern = new float[] { 5, 5 };
			}
			List<PointF> tPoints = GraphInfo.Points;
			PointF[] tPointArray = new PointF[ tPoints.Count ];

			for(int i = 0 ; i < tPoints.Count ; i++)
			{
				PointF tPoint = tPoints[ i ];

				// Only X is clamped and Y is kept, so an end past inflateBound is pulled in
				// horizontally, e.g. X 500 with Right 400 becomes 400.
				tPointArray[i] = tPoint;

				//==========================================================
				//檢查是否超出左邊邊緣
				//==========================================================
				if( tPointArray[ i ].X < inflateBound.Left )
				{
					tPointArray[ i ].X = inflateBound.Left;
				}

				//==========================================================
				//檢查是否超出右邊邊緣
				//==========================================================
				if( tPointArray[ i ].X > inflateBound.Right )
				{
					tPointArray[ i ].X = inflateBound.Right;
				}
			}

			graphics.DrawLines(tPen, tPointArray );

			PointF[] tpts = new PointF[2];

			// While drawing or selected, each end becomes a guide line from Y 0 to
			// drawBound.Height; otherwise it is a short tick, e.g. Y 50 gives 44 to 56.
			if(IsDrawing || Select)
			{
				tpts[ 0 ] = tPointArray[ 0 ];
				tpts[ 0 ].Y = 0;
				tpts[ 1 ] = tPointArray[ 0 ];
				tpts[ 1 ].Y = drawBound.Height;
			}
			else
			{
				tpts[ 0 ] = tPointArray[ 0 ];
				tpts[ 0 ].Y -= m_SegmentLength;
				tpts[ 1 ] = tPointArray[ 0 ];
				tpts[ 1 ].Y += m_SegmentLength;
			}

			graphics.DrawLines(tPen, tpts );

			tpts = new PointF[ 2 ];

			if(IsDrawing || Select)
			{
				tpts[ 0 ] = tPointArray[ 1 ];
				tpts[ 0 ].Y = 0;
				tpts[ 1 ] = tPointArray[ 1 ];
				tpts[ 1 ].Y = drawBound.Height;
			}
			else
			{
				tpts[ 0 ] = tPointArray[ 1 ];
				tpts[ 0 ].Y -= m_SegmentLength;
				tpts[ 1 ] = tPointArray[ 1 ];
				tpts[ 1 ].Y += m_SegmentLength;
			}

			graphics.DrawLines(tPen, tpts);
			tPen.Dispose();
		}
		public override bool IsCanAdd()
		{
			return false;
		}


		public override bool MovePointNear( Point pt , int idx )
		{
			// An idx of -1 means no point was picked and nothing changes; otherwise only X follows
			// the cursor and the stored Y is kept.
			if( idx != -1 )
			{
				PointF ptf = m_GraphInfo.Points[ idx ];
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

		public override bool IsNearEdge( Point pt , int nDistance )
		{
			PointF pt0 = m_GraphInfo.Points[ 0 ];
			PointF pt1 = m_GraphInfo.Points[ 1 ];

			float minX = pt0.X > pt1.X ? pt1.X : pt0.X;
			float maxX = pt0.X < pt1.X ? pt1.X : pt0.X;

			// The segment counts as hit when the cursor is within its X span and within nDistance
			// of the second point's Y; the first point's Y is not checked.
			if( pt.X >= minX 
				&& pt.X <= maxX
				&& pt.Y <= pt1.Y + nDistance 
				&& pt.Y >= pt1.Y - nDistance )
			{
			}
			else
			{
				return false;
			}
			return true;
		}

		public override bool IsGraphVisible( Point pt )
		{
			PointF pt0 = m_GraphInfo.Points[ 0 ];
			PointF pt1 = m_GraphInfo.Points[ 1 ];

			float minX = pt0.X > pt1.X ? pt1.X : pt0.X;
			float maxX = pt0.X < pt1.X ? pt1.X : pt0.X;

			// Visibility looks at X alone, so any cursor height within the span qualifies.
			if( pt.X >= minX 
				&& pt.X <= maxX )
			{
				return true;
			}
			else
			{
			}
			return false;
		}

		public override bool IsNearPoint( Point pt , int nDistance )
		{
			int pointcount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;	//2018-04-16_Interpolation
			if( pointcount < 1 ) return false;

			for( int i = 0 ; i < pointcount ; i++ )
			{
				PointF ptf = m_GraphInfo.Points[ i ];
				// Nearness is measured on X only; the first point within nDistance wins and is
				// stored in IndexNearPoint, and on a miss it is reset to -1.
				if( Math.Abs( pt.X - ptf.X ) < nDistance )
				{
					IndexNearPoint = i;
					return true;
				}
			}
			IndexNearPoint = -1;
			return false;
		}

		public override RectangleF CalculateMinBoundRect()
		{
			int pointcount = m_GraphInfo.Points.Count;
			// No points give an empty rectangle.
			if( pointcount == 0 ) return new RectangleF();
			//==========================================================
			//1. 找到最Max和最小的X的值．
			//==========================================================
			PointF pt = m_GraphInfo.Points[0];
			float minX = pt.X;
			float minY = pt.Y;
			float maxX = minX;
			float maxY = minY;

			for( int i = 0 ; i < pointcount ; i++ )
			{
				pt = m_GraphInfo.Points[i];
				if( maxX < pt.X ) 
				{
					maxX = pt.X; 
				}
				else if( minX > pt.X ) 
				{
					minX = pt.X; 
				} 

				//==========================================================
				//若為Line segment其所有點的Y值都一樣．
				//這樣Selection才會動 所以要把Y值也包起來．
				//這邊之所以不用簡單地跳過Y值是因為之後就不能作常規化了．
				//==========================================================
				if( maxY < pt.Y ) 
				{
					maxY = pt.Y; 
				}
				else if( minY > pt.Y ) 
				{
					minY = pt.Y; 
				}
			}

			// Padding Y keeps a flat line from getting a zero-height rectangle: points (10,50) and
			// (40,50) give (10,44,30,12).
			minY -= m_SegmentLength;
			maxY += m_SegmentLength;
			RectangleF tret = new RectangleF( minX , minY , maxX - minX , maxY - minY );
			return tret;
		}

		public override void DrawGraphInRect( Graphics g , RectangleF rectPlot )
		{
			if( m_GraphInfo.Points.Count != 2 ) return;
			float tPenSize = 1.0f;
			Pen tPen = new Pen( m_GraphInfo.GraphColor , tPenSize );
			// The line is drawn only if point 0's Y lies strictly between 0 and rectPlot.Height;
			// otherwise only the text is drawn.
			List<PointF> tPointArray = this.GraphInfo.Points;
			//==========================================================
			//1. 如果在圖形中所有點都與邊緣的直線沒有接觸就不畫
			//==========================================================
			if( tPointArray[0].Y > 0 )
			{
				if( tPointArray[0].Y < rectPlot.Height )
				{
					bool isleftneedarrow = false;
					bool isrightneedarrow = false;

					PointF ptLeft;
					PointF ptRight;
					if( tPointArray[0].X < tPointArray[1].X )
					{
						ptLeft = tPointArray[0];
						ptRight = tPointArray[1];
					}
					else 
					{
						ptLeft = tPointArray[1];
						ptRight = tPointArray[0];
					}

					// A segment lying wholly left of 0 or right of the plot width returns here and
					// skips the text as well.
					if( ptLeft.X > rectPlot.Width || ptRight.X < 0 ) { tPen.Dispose(); return; }

					// An end inside rectPlot gets a tick; an end outside is moved to X 0 or
					// rectPlot.Width at the left end's Y. With rectPlot at the origin, 100 by 80,
					// ends (120,30) and (20,30) draw from (20,30), with a tick, to (100,30),
					// without one.
					if( rectPlot.Contains( ptLeft ) )
					{
						isleftneedarrow = true;
					}
					else 
					{
						ptLeft = new PointF( 0 , ptLeft.Y );
					}
					if( rectPlot.Contains( ptRight ) )
					{
						isrightneedarrow = true;
					}
					else
					{
						ptRight = new PointF( rectPlot.Width , ptLeft.Y );
					}
					g.DrawLine( tPen , ptLeft , ptRight );
					if( isleftneedarrow == true )
					{
						//==========================================================
						//驗證後要不要畫左邊的箭比頭
						//==========================================================
						PointF[] tpts = new PointF[2];
						tpts[ 0 ].X = ptLeft.X; 
						tpts[ 0 ].Y = ptLeft.Y - m_SegmentLength;
						tpts[ 1 ].X = ptLeft.X; 
						tpts[ 1 ].Y = ptLeft.Y + m_SegmentLength;
						g.DrawLines( tPen , tpts );
					}

					if( isrightneedarrow == true )
					{
						//==========================================================
						//驗證後要不要畫右邊的箭比頭
						//==========================================================
						PointF[] tpts = new PointF[2];
						tpts[ 0 ].X = ptRight.X; 
						tpts[ 0 ].Y = ptRight.Y - m_SegmentLength;
						tpts[ 1 ].X = ptRight.X; 
						tpts[ 1 ].Y = ptRight.Y + m_SegmentLength;
						g.DrawLines( tPen , tpts );
					}

				}
			}
			DrawTextInRect( g , rectPlot );
			tPen.Dispose();
		}

		public override bool CoordinateIsEqual( IGraph compareGraph )
		{
			//比較兩個座標是否一致．
			bool Ret = true;

			if( this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count )
			{
				Ret = false;
				return Ret;
			}

			// Points are compared pairwise in order with no interpolation exclusion, so swapped
			// ends count as different.
			for( int i = 0; i < this.GraphInfo.Points.Count; i++ )
			{
				if( GraphInfo.Points[ i ] != compareGraph.GraphInfo.Points[ i ] )
				{
					Ret = false;
					break;
				}
			}
			return Ret;
		}
	}
}
