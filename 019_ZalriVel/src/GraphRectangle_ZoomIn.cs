/*
 * Adds no behaviour of its own; drawing, edge dragging and corner moving all come from
 * GraphRectangle.
 */
using ZalriVel;

namespace ZalriVel
{
    internal class GraphRectangle_ZoomIn : GraphRectangle
    {
        public GraphRectangle_ZoomIn()
        { }
    }
}
