/*
 * Decides whether a point lies inside a polygon by casting a ray toward +X and counting edge
 * crossings, even-odd. The bounding box from GetPolyRegionBound first rejects far points cheaply.
 * ConstructPolyRegionEigenValues then builds one entry per edge, and the four-argument
 * IsPointInPolygon counts crossings with that table. The array and List versions behave the same,
 * and callers testing many points can build the table once.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ZalriVel
{
    public class ZalriVel_GeometryUtil
    {
        /// <summary>
        /// Only the first count vertices are used, and count must be at least 1 because the bound
        /// step reads polygon[0]. A vertex with NaN or infinity makes the answer false.
        /// </summary>
        public static bool IsPointInPolygon(PointF point, PointF[] polygon, int count)
        {
            //首先判断点是否在多边形的外包矩形内
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;
            GetPolyRegionBound(polygon, count, out minX, out maxX, out minY, out maxY);
            // The bounds are inclusive, so points on the box edge go on to the crossing test.
            if (point.X < minX || point.X > maxX || point.Y < minY || point.Y > maxY)
                return false;

            PolyRegionEigenValues[]  EigenValues = null;
            if (!ConstructPolyRegionEigenValues(polygon, count, out EigenValues))
                return false;

            return IsPointInPolygon(point, polygon, EigenValues, count);
        }

        /// <summary>
        /// Per-edge data: EigenValue_Slop is dx/dy, the change in X per unit of Y, and
        /// EigenValue_Frm and EigenValue_To are the edge's lower and upper Y.
        /// </summary>
        public struct PolyRegionEigenValues
        {
            public float EigenValue_Slop;
            public float EigenValue_Frm;
            public float EigenValue_To;
        }

        public static bool IsPointInPolygon(PointF point, List<PointF> polygon, int count)
        {
            //首先判断点是否在多边形的外包矩形内
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;
            GetPolyRegionBound(polygon, count, out minX, out maxX, out minY, out maxY);
            if (point.X < minX || point.X > maxX || point.Y < minY || point.Y > maxY)
                return false;

            PolyRegionEigenValues[]  EigenValues = null;
            if (!ConstructPolyRegionEigenValues(polygon, count, out EigenValues))
                return false;

            return IsPointInPolygon(point, polygon, EigenValues, count);
        }

        public static bool IsPointInPolygon(PointF point, List<PointF> polygon, PolyRegionEigenValues[] eigenValues, int count)
        {
            int i;
            bool inside = false;

            for (i = 0; i < count; i++)
            {
                // The Y range is half-open, so a vertex shared by two edges counts for only one of
                // them. A horizontal edge, where Frm equals To, never matches, so its infinite or
                // NaN slope is never read.
                if (eigenValues[i].EigenValue_Frm <= point.Y && point.Y < eigenValues[i].EigenValue_To)
                {

                    // Toggles when the edge's X at point.Y lies to the right of the point, meaning
                    // the +X ray crosses that edge.
                    if (point.X < (point.Y - polygon[i].Y) * eigenValues[i].EigenValue_Slop + polygon[i].X)
                        inside = !inside;
                }
            }

            return inside;
        }


        public static bool IsPointInPolygon(PointF point, PointF[] polygon, PolyRegionEigenValues[] eigenValues, int count)
        {
            int i;
            bool inside = false;

            for (i = 0; i < count; i++)
            {
                // Example with the square (0,0),(10,0),(10,10),(0,10) and the point (5,5): edge 0
                // has X 0 at Y 5, which is not to the right of the point; edges 1 and 3 are
                // horizontal and skipped; edge 2 has X 10, so inside flips once and the result is
                // true.
                if (eigenValues[i].EigenValue_Frm <= point.Y && point.Y < eigenValues[i].EigenValue_To &&
                    point.X < (point.Y - polygon[i].Y) * eigenValues[i].EigenValue_Slop + polygon[i].X)
                {
                    inside = !inside;
                }

            }

            return inside;
        }



        public static bool ConstructPolyRegionEigenValues(List<PointF> polygon, int count, out PolyRegionEigenValues[] EigenValues)
        {
            EigenValues = new PolyRegionEigenValues[count];
            int i, j;
            // j trails i, so edge i joins vertex i to the previous vertex, and edge 0 closes the
            // loop from vertex count-1.
            for (i = 0, j = count-1; i < count; j = i++)
            {
                // Each vertex is checked once as i. An early return leaves the table partly
                // filled, so callers must ignore it when the result is false.
                if (!IsValidPoint(polygon[i]))
                    return false;

                EigenValues[i].EigenValue_Slop = (polygon[j].X - polygon[i].X) / (polygon[j].Y - polygon[i].Y);

                // Frm and To are put in order whatever the edge's direction, so winding order does
                // not matter.
                if (polygon[j].Y > polygon[i].Y)
                {
                    EigenValues[i].EigenValue_Frm = polygon[i].Y;
                    EigenValues[i].EigenValue_To = polygon[j].Y;
                }
                else
                {
                    EigenValues[i].EigenValue_Frm = polygon[j].Y;
                    EigenValues[i].EigenValue_To = polygon[i].Y;
                }
            }
            return true;
        }

        static bool IsValidPoint(PointF point)
        {
            if (float.IsInfinity(point.X)||float.IsInfinity(point.Y)||float.IsNaN(point.X)||float.IsNaN(point.Y))
                return false;
            else
                return true;
        }

        public static bool ConstructPolyRegionEigenValues(PointF[] polygon, int count, out PolyRegionEigenValues[] EigenValues)
        {
            EigenValues = new PolyRegionEigenValues[count];
            int i, j;
            // Same layout as the List version; both crossing tests read entries built this way.
            for (i = 0, j = count - 1; i < count; j = i++)
            {
                if (!IsValidPoint(polygon[i]))
                    return false;

                EigenValues[i].EigenValue_Slop = (polygon[j].X - polygon[i].X) / (polygon[j].Y - polygon[i].Y);

                if (polygon[j].Y > polygon[i].Y)
                {
                    EigenValues[i].EigenValue_Frm = polygon[i].Y;
                    EigenValues[i].EigenValue_To = polygon[j].Y;
                }
                else
                {
                    EigenValues[i].EigenValue_Frm = polygon[j].Y;
                    EigenValues[i].EigenValue_To = polygon[i].Y;
                }
            }
            return true;
        }
        public static void GetPolyRegionBound(List<PointF> polygon,int count,out float minX, out float maxX, out float minY, out float maxY)
        {
            // Seeded from vertex 0, so no sentinel values are needed; an empty polygon throws
            // here.
            minX = maxX = polygon[0].X;
            minY = maxY = polygon[0].Y;

            for (int i = 1; i < count; ++i)
            {   
                if (polygon[i].X < minX)
                    minX = polygon[i].X;
                if (polygon[i].X > maxX)
                    maxX = polygon[i].X;
                if (polygon[i].Y < minY)
                    minY = polygon[i].Y;
                if (polygon[i].Y > maxY)
                    maxY = polygon[i].Y;
            }
        }

        public static void GetPolyRegionBound(PointF[] polygon, int count, out float minX, out float maxX, out float minY, out float maxY)
        {
            minX = maxX = polygon[0].X;
            minY = maxY = polygon[0].Y;

            for (int i = 1; i < count; ++i)
            {

                if (polygon[i].X < minX)
                    minX = polygon[i].X;
                if (polygon[i].X > maxX)
                    maxX = polygon[i].X;
                if (polygon[i].Y < minY)
                    minY = polygon[i].Y;
                if (polygon[i].Y > maxY)
                    maxY = polygon[i].Y;
            }
        }

        public static RectangleF GetPolyRegionBound(PointF[] points,int count)
        {
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;

            GetPolyRegionBound(points, count, out minX, out maxX, out minY, out maxY);

            // A single vertex or collinear vertices give zero width or height.
            return new RectangleF(minX,minY,maxX-minX,maxY-minY);
        }

        public static RectangleF GetPolyRegionBound(List<PointF> polygon, int count)
        {
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;

            GetPolyRegionBound(polygon, count, out minX, out maxX, out minY, out maxY);

            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
