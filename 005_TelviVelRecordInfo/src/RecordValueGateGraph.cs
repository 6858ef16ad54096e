/*
 * Holds a gate's vertex list and minimum bounding rectangle for a record; both start empty rather
 * than null.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TelviVel.RecordInfo
{
    public class RecordValueGateGraph : IRecordValue
    {
        /// <summary>
        /// 门的顶点集合
        /// </summary>
        public List<PointF> OriginalPoints = new List<PointF>();

        /// <summary>
        /// 门的最小边界盒子
        /// </summary>
        public RectangleF MinBoundRectangle = RectangleF.Empty;
    }
}
