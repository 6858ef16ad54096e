/*
 * Tests whether a point lies inside a polygon by even-odd ray casting, with overloads for arrays
 * and lists. A test first rejects points outside the bounding box. It then builds per-edge values
 * (inverse slope and Y range) and counts edge crossings to the right of the point. Callers testing
 * many points against one polygon can build the edge values once with
 * ConstructPolyRegionEigenValues and call the four-argument overload directly. Only the first
 * count vertices are used.
 */
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Drawing;

namespace ZalriVel 
{
    public class ZalriVel_GeometryUtil 
    {
        /// <summary>
        /// One entry per edge, where edge i runs from vertex i-1 to vertex i, with vertex count-1
        /// standing in for i-1 when i is 0.
        /// </summary>
        public struct PolyRegionEigenValues
        {
            /// <summary>
            /// Change in X per unit of Y along the edge. It is infinite or NaN for horizontal
            /// edges, which the Y range test never reaches.
            /// </summary>
            public float EigenValue_Slop;
            
            /// <summary>
            /// Lower Y of the edge; the edge is tested only for points whose Y lies in
            /// [EigenValue_Frm, EigenValue_To).
            /// </summary>
            public float EigenValue_Frm;
            
            public float EigenValue_To;
        };
        
        /// <summary>
        /// Also returns false when any vertex is NaN or infinite, not only when the point lies
        /// outside the bounding box.
        /// </summary>
        public static bool IsPointInPolygon(PointF point, PointF[] polygon, int count)
        {
            float minX;
            float maxX;
            float minY;
            float maxY;
            ZalriVel_GeometryUtil.GetPolyRegionBound(polygon, count, out   minX, out   maxX, out   minY, out   maxY);
            if (point.X < minX || point.X > maxX || point.Y < minY || point.Y > maxY)
                return false;

            PolyRegionEigenValues[] EigenValues = null;
            if (!ZalriVel_GeometryUtil.ConstructPolyRegionEigenValues(polygon, count, out   EigenValues))
                return false;

            return IsPointInPolygon(point, polygon, EigenValues, count);
        }
        
        public static bool IsPointInPolygon(PointF point, List<PointF> polygon, int count)
        {
            float minX;
            float maxX;
            float minY;
            float maxY;
            ZalriVel_GeometryUtil.GetPolyRegionBound(polygon, count, out  minX, out  maxX, out  minY, out  maxY);
            if (point.X < minX || point.X > maxX || point.Y < minY || point.Y > maxY) 
                return false;
            PolyRegionEigenValues[] EigenValues = null;
            if (!ZalriVel_GeometryUtil.ConstructPolyRegionEigenValues(polygon, count, out   EigenValues))
                return false;
            return IsPointInPolygon(point, polygon, EigenValues, count);
        }
        
        /// <summary>
        /// Flips the result for each edge whose half-open Y range holds point.Y and whose X at that
        /// Y lies right of the point; an odd count means inside. For the square (0,0), (4,0),
        /// (4,4), (0,4) and the point (1,2), the left edge sits at X 0 and does not flip. The right
        /// edge sits at X 4 and flips once, and both horizontal edges have empty ranges, so the
        /// result is true.
        /// </summary>
        public static bool IsPointInPolygon(PointF point, List<PointF> polygon, PolyRegionEigenValues[] eigenValues, int count)
        {
            int nIndex;
            bool bIn = false;
            for (nIndex = 0; nIndex < count; nIndex++)
            {
                // The half-open range counts a vertex shared by two edges only once, and it keeps
                // horizontal edges, whose range is empty, from ever contributing.
                if ((eigenValues[nIndex].EigenValue_Frm <= point.Y) &&
                    (point.Y < eigenValues[nIndex].EigenValue_To))
                {
                    if (point.X < (point.Y - polygon[nIndex].Y) * eigenValues[nIndex].EigenValue_Slop + polygon[nIndex].X)
                        bIn = !bIn;
                }
            }
            return bIn;
        }
        
        /// <summary>
        /// Same test as the list overload with the conditions merged; eigenValues must come from
        /// the same polygon and count.
        /// </summary>
        public static bool IsPointInPolygon(PointF point, PointF[] polygon, PolyRegionEigenValues[] eigenValues, int count)
        {
            int nIndex;
            bool bIn = false;
            for (nIndex = 0; nIndex < count; nIndex++)
            {
                if ((eigenValues[nIndex].EigenValue_Frm <= point.Y) &&
                    (point.Y < eigenValues[nIndex].EigenValue_To) &&
                    (point.X < (point.Y - polygon[nIndex].Y) * eigenValues[nIndex].EigenValue_Slop + polygon[nIndex].X))
                {
                    bIn = !bIn;
                }
            }
            return bIn;
        }
        /// <summary>
        /// Edge values are filled in vertex order, with prev trailing current, so the first edge
        /// closes the polygon from the last vertex.
        /// </summary>
        public static bool ConstructPolyRegionEigenValues(List<PointF> polygon, int count, out    PolyRegionEigenValues[] EigenValues)
        {
            EigenValues = new PolyRegionEigenValues[count];
            int current = 0;
            int prev = count - 1;
            for(  ;current < count ; prev = current++ ) 
            {
                // Each vertex is checked once as current, so any NaN or infinite vertex makes the
                // method return false and leaves EigenValues partly filled.
                if(!IsValidPoint(polygon[current]))
                {
                    return   false;
                } 
                  // Horizontal edges give infinity or NaN here without throwing, since this is
                  // float division.
                  EigenValues[current].EigenValue_Slop = (polygon[prev].X - polygon[current].X) / (polygon[prev].Y - polygon[current].Y); 
                if(polygon[prev].Y > polygon[current].Y) 
                { 
                    EigenValues[current].EigenValue_Frm = polygon[current].Y; 
                    EigenValues[current].EigenValue_To = polygon[prev].Y; 
                } 
                else 
                { 
                    EigenValues[current].EigenValue_Frm = polygon[prev].Y; 
                    EigenValues[current].EigenValue_To = polygon[current].Y; 
                } 
            } 
            return true;
        }
        private static bool IsValidPoint(PointF point)
        {
            if((float.IsInfinity(point.X)) || (float.IsInfinity(point.Y)) || (float.IsNaN(point.X)) || (float.IsNaN(point.Y)))
                return   false;
            return   true;
        }
        /// <summary>
        /// Array twin of the list overload, with the same edge order and validation.
        /// </summary>
        public static bool ConstructPolyRegionEigenValues(PointF[] polygon, int count, out    PolyRegionEigenValues[] EigenValues)
        {
            EigenValues = new PolyRegionEigenValues[count];
            int current = 0;
            int prev = count - 1;
            for(  ;current < count ; prev = current++ ) 
            {
                if(!IsValidPoint(polygon[current]))
                {
                    return   false;
                } 
                  EigenValues[current].EigenValue_Slop = (polygon[prev].X - polygon[current].X) / (polygon[prev].Y - polygon[current].Y); 
                if(polygon[prev].Y > polygon[current].Y) 
                { 
                    EigenValues[current].EigenValue_Frm = polygon[current].Y; 
                    EigenValues[current].EigenValue_To = polygon[prev].Y; 
                } 
                else 
                { 
                    EigenValues[current].EigenValue_Frm = polygon[prev].Y; 
                    EigenValues[current].EigenValue_To = polygon[current].Y; 
                } 
            } 
            return true;
        }
        
        /// <summary>
        /// Needs at least one element, because polygon[0] is read before count is looked at. With
        /// count 1, all four bounds equal that vertex.
        /// </summary>
        public static void GetPolyRegionBound(List<PointF> polygon, int count, out float minX, out float maxX, out float minY, out float maxY)
        {
            PointF point = polygon[0]; 
            minX = maxX = point.X;
            point = polygon[0]; 
            minY = maxY = point.Y; 
            for(int current = 1; current < count ; current ++ ) 
            { 
                point = polygon[current];
                if(point.X < minX) 
                {
                    point = polygon[current];
                    minX = point.X;
                }
                point = polygon[current]; 
                if(point.X > maxX) 
                {
                    point = polygon[current];
                    maxX = point.X;
                }
                point = polygon[current];
                if(point.Y < minY) 
                {
                    point = polygon[current];
                    minY = point.Y;
                }
                point = polygon[current]; 
                if(point.Y > maxY) 
                {
                    point = polygon[current];
                    maxY = point.Y;
                }
            } 
        }

        /// <summary>
        /// Same min and max scan as the list version, over an array.
        /// </summary>
        public static void GetPolyRegionBound(PointF[] polygon, int count, out float minX, out float maxX, out float minY, out float maxY)
        {
            minX = maxX = polygon[0].X;
            minY = maxY = polygon[0].Y;
            for (int current = 1; current < count; current++)
            {
                if (polygon[current].X < minX)
                    minX = polygon[current].X;
                if (polygon[current].X > maxX)
                    maxX = polygon[current].X;
                if (polygon[current].Y < minY)
                    minY = polygon[current].Y;
                if (polygon[current].Y > maxY)
                    maxY = polygon[current].Y;
            }
        }

        /// <summary>
        /// Example: the triangle (0,0), (4,0), (2,3) gives a rectangle at (0,0) with width 4 and
        /// height 3.
        /// </summary>
        public static RectangleF GetPolyRegionBound(PointF[] points, int count)
        {
            float maxX, maxY, minX, minY;
            GetPolyRegionBound(points, count, out minX, out maxX, out minY, out maxY);
            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
        
        public static RectangleF GetPolyRegionBound(List<PointF> polygon, int count)
        {
            float maxX, maxY, minX, minY;
            GetPolyRegionBound(polygon, count, out minX, out maxX, out minY, out maxY);
            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
