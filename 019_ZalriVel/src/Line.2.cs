using System;


using System.Drawing;

namespace ZalriVel
{
    // PointFバージョン追加
    class Line
    {
        private PointF start;
        private PointF end;

        private float A = 0.0f;
        private float B = 0.0f;
        private float C = 0.0f;

        /// <summary>
        /// Stores the line as A*x + B*y + C = 0. For (0,0)-(2,4) this gives A=4, B=-2, C=0.
        /// </summary>
        public Line(Point p1, Point p2)
        {
            start = p1;
            end = p2;
            A = p2.Y - p1.Y;
            B = p1.X - p2.X;
            C = p2.X * p1.Y - p1.X * p2.Y;
        }
        public Line(PointF p1, PointF p2)
        {
            start = p1;
            end = p2;
            A = p2.Y - p1.Y;
            B = p1.X - p2.X;
            C = p2.X * p1.Y - p1.X * p2.Y;
        }


        public PointLineRelation IsPointAtLeft(Point pt)
        {
            // a negative answer will specify "Left" orientation of pt and b;
            // if a > 0 then pt is located at the Right;
            // otherwise pt locates on the line.
            double a = (start.X - pt.X) * (end.Y - pt.Y) - (start.Y - pt.Y) * (end.X - pt.X);
            // A tolerance of 0.1 on the cross product counts near-collinear points as On.
            if (Math.Abs(a) < 0.1) return PointLineRelation.On;

            return (a < 0) ? PointLineRelation.Left : PointLineRelation.Right;
        }
        public PointLineRelation IsPointAtLeft(PointF pt)
        {
            // a negative answer will specify "Left" orientation of pt and b;
            // if a > 0 then pt is located at the Right;
            // otherwise pt locates on the line.
            double a = (start.X - pt.X) * (end.Y - pt.Y) - (start.Y - pt.Y) * (end.X - pt.X);
            if (Math.Abs(a) < 0.1) return PointLineRelation.On;

            return (a < 0) ? PointLineRelation.Left : PointLineRelation.Right;
        }

        /// <summary>
        /// True only when each segment's ends fall on different sides of the other, which is a
        /// crossing test despite the name. A touching endpoint is On, which differs from Left or
        /// Right.
        /// </summary>
        public bool IsLinSegParallelWith(Line ln)
        {
            PointLineRelation ret1 = IsPointAtLeft(ln.start);
            PointLineRelation ret2 = IsPointAtLeft(ln.end);
            if (ret1 == ret2) return false;

            PointLineRelation ret3 = ln.IsPointAtLeft(start);
            PointLineRelation ret4 = ln.IsPointAtLeft(end);
            if (ret3 == ret4) return false;

            return true;
        }

        public bool IsParallelWith(Line ln)
        {
            //使用斜率来判断是否平行

            if (this.B == 0)
            {
                if (ln.B == 0)
                {
                    return false;            //为零表示两个直线都垂直
                }
                else return true;
            }
            if (ln.B == 0)
            {
                return true;
            }
            // Exact float comparison of slopes, so nearly equal slopes count as not parallel.
            if ((-this.A / this.B) == (-ln.A / ln.B))
            {
                return false;
            }     //判断斜率
            return true;
        }
    }
}
