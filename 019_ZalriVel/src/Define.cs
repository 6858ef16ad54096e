/*
 * Declares the shared vocabulary of the graph-drawing layer. GraphType covers both the shapes a
 * user can draw and the edit modes, such as moving a point, edge, object or text, adding a point,
 * or zooming. GraphNotify lists the messages sent through the observer interfaces. IGraphInteract
 * takes keyboard and mouse events, draws, and keeps the graph list with a selected graph and an
 * edited graph. IGraph is a single shape built from PointF points, with hit tests, point editing
 * and drawing. Both interfaces carry ITimeStamp and ISubject, so graphs and the interaction object
 * can be observed and time-stamped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using DORLAFEN_Patterns;
using DORLAFEN_Patterns.TimeStamp;
using DORLAFEN_Patterns.Observer;

using System.Windows.Forms;
using DORLAFEN_Math;

namespace ZalriVel
{
    /// <summary>
    /// Null is listed first, so its value is 0 and a default GraphType is Null. The six
    /// Quadrant_Threshold members share their suffixes with the GraphQuadrant_Threshold_* classes
    /// that draw them.
    /// </summary>
    public enum GraphType
    {
        Null,
        Rectangle,
        Polygon,
        Quadrant,
        LineSegment,
        LassoTool,
        Vertical,

        MovePoint,
        MoveEdge,
        MoveObject,
        MoveText,
        AddPoint,

        Rectangle_ZoomIn,

        LineSegment_ZoomIn,

        Graph_Scale,
        
        Hinged,
        Vertical_Threshold,
        Horizontal_Threshold,

        Quadrant_Threshold_Or,
        Quadrant_Threshold_And,
        Quadrant_Threshold_AAndM,
        Quadrant_Threshold_AOrM,
        Quadrant_Threshold_MAndA,
        Quadrant_Threshold_MOrA,

        Arrow,
        AutoLineSegment,
        AutoPolygon,

        /// <summary>
        /// Other names for the rectangle and lasso kinds, used by the audit records of gates.
        /// </summary>
        Lasso = LassoTool,
        /// <summary>
        /// These aliases have the same values as Rectangle and LassoTool. A switch therefore cannot
        /// list both names as cases, and turning a value back into text may give either name.
        /// </summary>
        GT_Rectangle = Rectangle,
        GT_Lasso = LassoTool,
    };
    
    /// <summary>
    /// End follows AutoGate, so its value is 2.
    /// </summary>
    public enum GraphIconType
    {
        Null,
        AutoGate,
 
        End,
    }

    /// <summary>
    /// Messages a graph or the interaction object sends to its observers through Notify.
    /// </summary>
    public enum GraphNotify
    {
        UserGraphEnd,
        UserGraphCancel,
        GraphModified,
        GraphDeleted,
        GetAutoGate_DefaultGraphParameter,
    }

    /// <summary>
    /// Characteristic values a caller attaches to a graph.
    /// </summary>
    public interface IGraphEigenInfo
    {
    }

    /// <summary>
    /// Maps a label location from the first point of a graph and the first point of the graph it
    /// is linked to.
    /// </summary>
    public delegate PointF CalculateLinkGraphTextPositionHandler(PointF ptRelated1, PointF ptRelated2, PointF relatedPoint);

    public enum PointLineRelation
	{
		Left,
		On,
		Right
	};
    
	public enum EnumVisibleMode
	{
		VisibleMode_Static,
		VisibleMode_Dynamic
	};


    /// <summary>
    /// The interaction object is both an ISubject and an IObserver, so it can observe graphs and
    /// also report to its own observers, for example with GraphNotify values. ICloneable makes its
    /// Clone return object.
    /// </summary>
    public interface IGraphInteract : ISubject, IObserver, ITimeStamp, System.ICloneable
    {
		bool NoSelected();
		bool IsSelected();
		void DrawView(Graphics graphics);
		void Draw(Graphics graphics, int clip_X = -1, int clipY = -1, int clip_W = -1, int clip_H = -1);
		void RecoverScreen(Graphics graphics);
		void BackupScreen(Graphics graphics);
		bool OnKeyDown(Graphics graphics, KeyEventArgs e, Rectangle screenRect);
		bool OnKeyUp(Graphics graphics, KeyEventArgs e);
		bool OnMouseDown(Graphics graphics, MouseEventArgs e);
		bool OnMouseUp(Graphics graphics, MouseEventArgs e);
		bool OnMouseMove(Graphics graphics, MouseEventArgs e, Rectangle screenRect);
        bool OnMouseLeave();
		GraphType Type{get;set;}
        Cursor Cursor{ get; set; }
        /// <summary>
        /// This property is write-only: callers can set the screen origin through the interface but
        /// cannot read it back.
        /// </summary>
        Point ScreenPointOrigon{ set; }
        List<IGraph> GraphList { get; }

		IGraph GetGraphSelected();
		void SetGraphSelected(IGraph graph);

		IGraph SearchGraphNear(Point pt);
        IGraph EditGraph { get;}

		void RemoveGraph(IGraph graph);
		void AddGraph(IGraph graph);

        EnumVisibleMode VisibleMode{get;set;}
        void UpdateGraphVisibleMode();

        bool CancelGraphDrawing(Graphics graphics);
        bool CancelGraphDrawingWithOutStatusChange(Graphics graphics);
        bool IsGraphDrawing();
        bool IsPrepareGraphDrawing();

        IGraph FindGraphByGraphRef(IGraph graphRef);

        bool CanCancelDrawGraph{ get; set; }
        bool TypeJustChanged{ set; get; }
    }
    /// <summary>
    /// IGraph's own Clone returns IGraph, not object, because IGraph does not take ICloneable.
    /// </summary>
    public interface IGraph : ITimeStamp, ISubject
	{
		GraphInfo GraphInfo{ get; set; }
		IGraph GraphRef{ get; set; }
		IGraph Clone();
		
		void DeepCopy(IGraph graph);
		void ShallowCopy(IGraph graph);
		
		void DrawView(Graphics graphics);
		void Draw(Graphics graphics, int clip_X = -1, int clipY = -1, int clip_W = -1, int clip_H = -1);
		
        bool Select{ get; set; }
        int IndexNearPoint{ get; set; }
        int IndexNearEdge{ get; set; }
        int IndexNearText{ get; set; }
		
		/// <summary>
		/// New points are added as PointF. The near-point edits take an integer screen Point and an
		/// index instead.
		/// </summary>
		bool AddPoint(PointF pt);
        bool DeletePoint(int idx);

        bool AddPointNear(Point pt, int idx);
        bool DelPointNear(int idx);
        void RemoveAllPoint();
        
        bool IsCanAdd();
        bool IsCanDelete();
        bool IsCanMove();
        
        bool IsPointCanMove(int nIndex, PointF pt);
		bool IsPointCanDelete(int nIndex);
        bool IsNearPoint(Point pt, int nDistance);
        bool IsNearEdge(Point pt, int nDistance);
        bool IsNearText(Point pt, int nDistance);
		bool IsGraphVisible(Point pt);
        bool IsPointInGraph(Point pt);
        bool IsPointInGraph(Point pt, int indexPart);


        bool CalcInterpolationPoint();

        bool Visible{get; set;}
        bool IsNeedSyncModify{ set; get; }

		void DrawGraphInRect(Graphics graphics, RectangleF rect);
		IGraphEigenInfo GraphEigenInfo{ get; set; }
		/// <summary>
		/// Optional handler, of the delegate type declared above, used to place the label of a
		/// linked graph.
		/// </summary>
		CalculateLinkGraphTextPositionHandler CalculateLinkGraphTextPositionEvent{ get; set; }
		bool CoordinateIsEqual(IGraph compareGraph);
		RectangleF CalculateMinBoundRect();
	}
}
