/*
 * Rectangle tool with no behaviour of its own beyond GraphRectangle.
 */
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    class GraphRectangle_ZoomIn : GraphRectangle
    {
        public GraphRectangle_ZoomIn()
            : base()
        {
        }
    }
}
