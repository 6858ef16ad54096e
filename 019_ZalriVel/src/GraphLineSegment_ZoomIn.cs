/*
 * Line segment variant that adds nothing beyond GraphLineSegment.
 */
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphLineSegment_ZoomIn : GraphLineSegment
    {
        public GraphLineSegment_ZoomIn()
            : base()
        {
        }
    }
}
