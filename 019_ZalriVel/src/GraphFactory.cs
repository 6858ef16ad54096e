/*
 * Maps a GraphType value to a new shape object through a chain of type comparisons, then stamps
 * the requested type into the new shape's data. It also creates the interaction object.
 */
using System;

namespace ZalriVel
{
  public class GraphFactory
  {
    public static IGraph CreateInstance(GraphType nType)
    {
      IGraph gpGraph=null;

        // Each call builds a fresh instance. A type with no branch, such as GraphType.Null, leaves
        // gpGraph null, and null is returned.
        if (GraphType.Rectangle == nType)
        {
          gpGraph = new GraphRectangle();
        }
        else if (GraphType.LassoTool == nType)
        {
          gpGraph = new GraphLassoTool();
        }
        else if (GraphType.Polygon == nType)
        {
          gpGraph = new GraphPolygon();
        }
        else if (GraphType.Quadrant == nType)
        {
          gpGraph = new GraphQuadrant();
        }
        else if (GraphType.Hinged == nType)
        {
          gpGraph = new GraphHingedEx();
        }
        else if (GraphType.LineSegment == nType)
        {
          gpGraph = new GraphLineSegment();
        }
        else if (GraphType.Vertical == nType)
        {
          gpGraph = new GraphVertical();
        }
        else if (GraphType.Rectangle_ZoomIn == nType)
        {
          gpGraph = new GraphRectangle_ZoomIn();
        }
        else if (GraphType.LineSegment_ZoomIn == nType)
        {
          gpGraph = new GraphLineSegment_ZoomIn();
        }
        else if (GraphType.Quadrant_Threshold_And == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_And();
        }
        else if (GraphType.Quadrant_Threshold_Or == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_Or();
        }
        else if (GraphType.Vertical_Threshold == nType)
        {
          gpGraph = new GraphVertical_Threshold();
        }
        else if (GraphType.Horizontal_Threshold == nType)
        {
          gpGraph = new GraphHorizontal_Threshold();

        }
        else if (GraphType.Quadrant_Threshold_AAndM == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_AAndM();
        }
        else if (GraphType.Quadrant_Threshold_AOrM == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_AOrM();
        }
        else if (GraphType.Quadrant_Threshold_MAndA == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_MAndA();
        }
        else if (GraphType.Quadrant_Threshold_MOrA == nType)
        {
          gpGraph = new GraphQuadrant_Threshold_MOrA();
        }
        else if (GraphType.Arrow == nType)
        {
          gpGraph = new GraphArrow();
        }
        else if (GraphType.AutoLineSegment == nType)
        {
          // AutoLineSegment and AutoPolygon reuse the line-segment and polygon classes; the Type
          // written below records which of the two type values was requested.
          gpGraph = new GraphLineSegment();
        }
        else if (GraphType.AutoPolygon == nType)
        {
          gpGraph = new GraphPolygon();
        }
          if (gpGraph != null)
        {
          // Set after construction through the Type setter, so the shape's data holds the exact
          // requested type and its change stamp is bumped.
          gpGraph.GraphInfo.Type = nType;
        }
        return gpGraph;
    }

    public static IGraphInteract CreateIGraphInteract()
    {
      // Returns a new GraphInteract on every call; nothing is cached or shared.
      IGraphInteract gpGraphInteract = new GraphInteract();
      return gpGraphInteract;
    }
  }
}
