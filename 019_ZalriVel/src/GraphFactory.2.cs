/*
 * Maps a GraphType value to a new shape object behind IGraph and writes the requested type into
 * that shape's GraphInfo. It also hands out a GraphInteract behind IGraphInteract. Any type
 * without a branch yields null, so callers must check the result before using it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    public class GraphFactory
    {
        /// <summary>
        /// Compares nType with each supported value in turn, and the first match builds the shape.
        /// Some types share a class: AutoLineSegment builds a GraphLineSegment and AutoPolygon
        /// builds a GraphPolygon, so those pairs differ only through the type written in
        /// afterwards.
        /// </summary>
        public static IGraph CreateInstance(GraphType nType)
        {
            // Stays null when no branch matches, for example for GraphType.Null.
            IGraph graph = null;
            if (GraphType.Rectangle == nType)
            {
                graph = new GraphRectangle();
            }
            else if (GraphType.LassoTool == nType)
            {
                graph = new GraphLassoTool();
            }
            else if (GraphType.Polygon == nType)
            {
                graph = new GraphPolygon();
            }
            else if (GraphType.Quadrant == nType)
            {
                graph = new GraphQuadrant();
            }
            else if (GraphType.Hinged == nType)
            {
                graph = new GraphHingedEx();
            }
            else if (GraphType.LineSegment == nType)
            {
                graph = new GraphLineSegment();
            }
            else if (GraphType.Vertical == nType)
            {
                graph = new GraphVertical();
            }
            else if (GraphType.Rectangle_ZoomIn == nType)
            {
                graph = new GraphRectangle_ZoomIn();
            }
            else if (GraphType.LineSegment_ZoomIn == nType)
            {
                graph = new GraphLineSegment_ZoomIn();
            }
            else if (GraphType.Quadrant_Threshold_And == nType)
            {
                graph = new GraphQuadrant_Threshold_And();
            }
            else if (GraphType.Quadrant_Threshold_Or == nType)
            {
                graph = new GraphQuadrant_Threshold_Or();
            }
            else if (GraphType.Vertical_Threshold == nType)
            {
                graph = new GraphVertical_Threshold();
            }
            else if (GraphType.Horizontal_Threshold == nType)
            {
                graph = new GraphHorizontal_Threshold();
            }
            else if (GraphType.Quadrant_Threshold_AAndM == nType)
            {
                graph = new GraphQuadrant_Threshold_AAndM();
            }
            else if (GraphType.Quadrant_Threshold_AOrM == nType)
            {
                graph = new GraphQuadrant_Threshold_AOrM();
            }
            else if (GraphType.Quadrant_Threshold_MAndA == nType)
            {
                graph = new GraphQuadrant_Threshold_MAndA();
            }
            else if (GraphType.Quadrant_Threshold_MOrA == nType)
            {
                graph = new GraphQuadrant_Threshold_MOrA();
            }
            else if (GraphType.Arrow == nType)
            {
                graph = new GraphArrow();
            }
            else if (GraphType.AutoLineSegment == nType)
            {
                graph = new GraphLineSegment();
            }
            else if (GraphType.AutoPolygon == nType)
            {
                graph = new GraphPolygon();
            }

            // Writing nType back is what tells an AutoPolygon apart from a Polygon, since both are
            // GraphPolygon objects. The null check skips this for unmapped types.
            if (null != graph)
            {
                graph.GraphInfo.Type = nType;
            }
            return graph;
        }

        /// <summary>
        /// Returns a new GraphInteract on every call; no instance is shared between callers.
        /// </summary>
        public static IGraphInteract CreateIGraphInteract()
        {
            return new GraphInteract();
        }
    }
}
