/*
 * Stores a segment's two end points and the coefficients of its implicit line A*x + B*y + C = 0,
 * which both end points satisfy. IsPointAtLeft classifies a point by the sign of a cross product.
 * The segment-pair test combines four of those side tests, and IsParallelWith compares slopes
 * taken from -A/B.
 */
using System;
using System.Drawing;

namespace ZalriVel
{
	/// <summary>
	/// Line
	/// 
	/// Represents a line.
	/// </summary>
	internal class Line
    {
		private	 PointF start;
		private  PointF end;
		private  float A,B,C ;

		// Line constructors 
		public Line( Point p1, Point p2 ) 
		{
			start   =   p1;
			end =   p2;
			A=p2.Y-p1.Y;
			B=p1.X-p2.X;
			C=p2.X*p1.Y-p1.X*p2.Y;
		}

		public Line( PointF p1, PointF p2 ) 
		{
			start   =   p1;
			end =   p2;
			A=p2.Y-p1.Y;
			B=p1.X-p2.X;
			C=p2.X*p1.Y-p1.X*p2.Y;
		}

		public PointLineRelation IsPointAtLeft(Point pt) 
		{

			// Cross product of (start - pt) and (end - pt); start (0,0), end (10,0), pt (5,5)
			// gives 25 - (-25) = 50, so the point is Right.
			double ret = (this.start.X-pt.X)*(this.end.Y- pt.Y)-(this.start.Y-pt.Y)*(this.end.X - pt.X);

			// A result under 0.1 in magnitude counts as On, so points almost collinear with the
			// segment are not given a side.
			if(Math.Abs(ret)<0.1) return PointLineRelation.On;
			if(ret<0) return PointLineRelation.Left;
			return PointLineRelation.Right;
		}

		public PointLineRelation IsPointAtLeft(PointF pt) 
		{

			double ret = (this.start.X-pt.X)*(this.end.Y- pt.Y)-(this.start.Y-pt.Y)*(this.end.X - pt.X);

			if(Math.Abs(ret)<0.1) return PointLineRelation.On;
			if(ret<0) return PointLineRelation.Left;
			return PointLineRelation.Right;
		}
		public bool IsLinSegParallelWith(Line ln)
		{
			PointLineRelation start2start= this.IsPointAtLeft(ln.start);
			PointLineRelation end2start = this.IsPointAtLeft(ln.end);
			PointLineRelation start2end = ln.IsPointAtLeft(this.start);
			PointLineRelation end2end = ln.IsPointAtLeft(this.end);

			// True only when each segment's end points get different results against the other
			// line, with On counted as a result of its own.
			return (start2start!=end2start)&&(start2end!=end2end);

		}
		/// <summary>
		/// 判断两条直线是否平行
		/// </summary>
		/// <param name="ln">另一条直线</param>
		public bool IsParallelWith(Line ln)
		{
			// Returns true when both slopes exist and differ, or when exactly one line is vertical
			// (B == 0). It returns false when both lines are vertical or share a slope.
			if(this.B!=0)
			{
				if(ln.B!=0)
				{
					return(-this.A/this.B)!=(-ln.A/ln.B);
				}
				return true;
			}
			else
			{
				if(ln.B!=0)
					return true;
			}
			return false;
		}
	}
}
