/*
 * Turns mouse and keyboard events on a plot into edits of a list of region shapes, and reports
 * finished, cancelled, changed or deleted shapes to observers by calling Notify with a GraphNotify
 * code. The current mode is kept in the static nType. A drawing type makes the button handlers
 * build a temporary m_editGraph point by point. Once that shape is complete it goes into
 * m_GraphList through AddGraph, nType drops back to Null and UserGraphEnd is sent. In Null mode a
 * left press selects or hit-tests a shape, and SetGraphType switches nType to a move, insert or
 * scale state that OnMouseMove applies; the button-up handler then ends the edit with
 * GraphModified, and arrow keys nudge the selected shape through the same move modes until key up.
 * Presses must reach the class before the moves and releases that follow them, because the press
 * records the previous-position fields and the pre-edit clone that later steps compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using DORLAFEN_Patterns.Observer;

namespace ZalriVel
{
    /// <summary>
    /// Acts as a Subject that broadcasts to its own observers and, because AddGraph attaches it to
    /// every shape, also as an observer of each shape; Update passes what a shape reports on to
    /// this class's observers.
    /// </summary>
    public class GraphInteract : Subject, IGraphInteract
    {
        /// <summary>
        /// Exposes the lock object that Draw, AddGraph, RemoveGraph, DrawView and
        /// FindGraphByGraphRef take while they walk or change the shape list, so callers can hold
        /// the same lock around their own list access.
        /// </summary>
        public object ObjSync
        {
            get { return m_ObjSync; }
        }

       object m_ObjSync = new object();
       /// <summary>
       /// Completed shapes in insertion order. Draw paints them in this order, so later shapes end
       /// up on top, while SearchGraphNear and SearchGraphIn return the first match, so earlier
       /// shapes win a hit test where shapes overlap.
       /// </summary>
       List<IGraph> m_GraphList = new List<IGraph>();

        private static log4net.ILog m_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reads and writes a static field, so every instance sees the mode set last. Dynamic mode
        /// lets OnMouseMove and OnMouseLeave hide shapes that are neither selected nor under the
        /// pointer; the setter itself takes the list lock and then marks every listed shape
        /// visible.
        /// </summary>
        public EnumVisibleMode VisibleMode
        {
            get { return m_VisibleMode; }
            set 
            {
                m_VisibleMode = value;

                lock (m_ObjSync)
                {
                    if (m_VisibleMode == EnumVisibleMode.VisibleMode_Static)
                    {
                        for (int i = 0; i < m_GraphList.Count; i++)
                        {
                            m_GraphList[i].Visible = true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_GraphList.Count; i++)
                        {
                            m_GraphList[i].Visible = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Pixel tolerance given to every IsNearText, IsNearPoint and IsNearEdge test in this
        /// class, and to the IsPointInGraph test in SearchGraphIn, so hover cursors and press
        /// behaviour use the same reach.
        /// </summary>
        int nMinDistance = 6; // can't be set less than 3 because the width of hinged is 2

        const int m_nBound = 3;
       
        /// <summary>
        /// Pointer position at the last move or press; each drag step moves a shape by the new
        /// position minus this one, so it must be refreshed after every event, as OnMouseMove and
        /// the press handlers do.
        /// </summary>
        Point m_ptMouseMovePre = new Point();
        /// <summary>
        /// Position of the last press. Drawing modes compare it with the next press or the release
        /// to ignore a repeated click on the same spot and to tell a real drag from a click.
        /// </summary>
        Point m_ptButtonDownPre = new Point();
        /// <summary>
        /// Position of the last release; the MoveText release compares it with the press position
        /// to decide whether the label really moved.
        /// </summary>
        Point m_ptButtonUpPre = new Point();

        Cursor m_cursor = Cursors.Arrow;
        /// <summary>
        /// Static backing field for VisibleMode, shared by all instances; its starting value is
        /// static mode, in which shapes are shown.
        /// </summary>
        private static EnumVisibleMode m_VisibleMode = EnumVisibleMode.VisibleMode_Static;

        /// <summary>
        /// Static, so the flag is shared by all instances; the Type setter raises it for drawing
        /// types and every left press clears it.
        /// </summary>
        private static bool m_CanCancelDrawGraph = false;

        private static bool m_TypeJustChanged = false;

        DORLAFEN_Patterns.TimeStamp.TimeStamp m_TimeStamp = new DORLAFEN_Patterns.TimeStamp.TimeStamp();

        /// <summary>
        /// Offset from the selected shape's first point to the press position, recorded on a left
        /// press. MoveObject keeps this offset so the shape follows the pointer without jumping:
        /// with the first point at (100,50) and a press at (110,60) the offset is (10,10), and a
        /// pointer at (130,70) yields a move of (20,10).
        /// </summary>
        Point m_ptMouseDownGraph = new Point();

        /// <summary>
        /// True when the last single left click on a polygon actually appended a vertex; the
        /// double-click branch uses it to know that the click before the double click left an extra
        /// point to drop.
        /// </summary>
        bool m_bAddPoint = false;

        /// <summary>
        /// Holds at most one entry during a keyboard nudge: the index and starting position of the
        /// reference point. The point generators add it only while the dictionary is empty, so key
        /// auto-repeat keeps the first position, and EndTrimmingGraph compares it with the current
        /// point and then clears it.
        /// </summary>
        Dictionary<int, PointF> m_DicPointIndexAndPointInfo = new Dictionary<int, PointF>();

        #region IGraph Members

        /// <summary>
        /// Screen position of the plot's top-left corner; BackupScreen copies from the screen
        /// relative to it, so it must be set before BackupScreen is called.
        /// </summary>
        public Point ScreenPointOrigon
        {
            set { m_ScreenPointOrigon = value; }
        }

        /// <summary>
        /// Pixels moved per arrow-key press without Ctrl.
        /// </summary>
        const int m_TrimmingOffset = 8;

        /// <summary>
        /// Pixels moved per arrow-key press with Ctrl held, for fine positioning.
        /// </summary>
        const int m_TrimmingWithCtrlKeyOffset = 1;

        /// <summary>
        /// Shape under construction, kept outside m_GraphList until it is complete. Around
        /// notifications it is also pointed briefly at an existing shape so that observers can
        /// reach that shape through EditGraph, and it is cleared again once Notify returns.
        /// </summary>
        IGraph m_editGraph = null;

        public IGraph EditGraph
        {
            get { return m_editGraph; }
        }

        /// <summary>
        /// Current interaction mode. It is static, so all instances share one mode; the key
        /// handlers and the button handlers write it directly, bypassing the Type setter and its
        /// side effects.
        /// </summary>
        static GraphType nType = GraphType.Null;

        /// <summary>
        /// Creates the stamp again if it is null. Modify is called on it whenever the list changes
        /// or a shape is finished, so a caller can compare stamps to find out whether the shapes
        /// changed.
        /// </summary>
        public DORLAFEN_Patterns.TimeStamp.TimeStamp TimeStamp
        {
            get
            {
                if (m_TimeStamp == null)
                {
                    m_TimeStamp = new DORLAFEN_Patterns.TimeStamp.TimeStamp();
                }
                return m_TimeStamp;
            }
        }

        /// <summary>
        /// Copy of the plot area taken from the screen. It is reused while its size still matches
        /// the visible clip, and replaced when the size changes.
        /// </summary>
        Bitmap m_MemBitmap = null;

        /// <summary>
        /// The single selected shape; SetGraphSelected keeps its Select flag in step with this
        /// field.
        /// </summary>
        IGraph m_selectedGraph = null;

        /// <summary>
        /// Clone of the selected shape taken on a left press; the release in the move modes
        /// compares it with CoordinateIsEqual to decide whether GraphModified must be sent.
        /// </summary>
        IGraph m_MoveGraphWhenMouseDown;

        Point m_ScreenPointOrigon = new Point();

        public List<IGraph> GraphList
        {
            get { return m_GraphList; }
        }

        protected void SaveBmp_CopyMemDC()
        {
           int nX=0;
            nX++;
            string szDir = @"d:\TestBmp\";
            szDir += "CopyMem_";
            szDir += nX.ToString();
            szDir += ".Bmp";
        }

        //将屏幕内容备份到m_MemBitmap句柄上。
        public void BackupScreen(Graphics graphics)
        {
            // Size comes from the visible clip bounds rounded to whole pixels. The bitmap is
            // disposed and reallocated only when that size changes, and the copy starts one pixel
            // right of and one pixel below ScreenPointOrigon. RecoverScreen draws this bitmap, so
            // BackupScreen has to run first.
            Size size = Size.Round(graphics.VisibleClipBounds.Size);

            if (m_MemBitmap == null || m_MemBitmap.Size != size)
            {
                if (m_MemBitmap != null)
                {
                    m_MemBitmap.Dispose();
                }

                m_MemBitmap = new Bitmap(size.Width, size.Height);
            }

            Graphics gmem = Graphics.FromImage(m_MemBitmap);
            gmem.CopyFromScreen(m_ScreenPointOrigon.X+1, m_ScreenPointOrigon.Y+1, 0, 0, size);
            gmem.Dispose();
        }

        //返回初始画图之前的屏幕内容。
        public void RecoverScreen(Graphics graphics)
        {
            // Paints the saved copy at the top-left corner without scaling, which covers anything
            // drawn after BackupScreen.
            graphics.DrawImageUnscaled(m_MemBitmap, 0, 0);
        }

        /// <summary>
        /// Switching to a different type discards any half-built shape, while assigning the same
        /// type again keeps it, so a shape in progress survives repeated assignments. The switch
        /// that follows raises CanCancelDrawGraph for every drawing tool and clears it for Null,
        /// the move modes, the zoom tools and the scale mode; because nType is static, the change
        /// affects every instance.
        /// </summary>
        public GraphType Type
        {
            get { return nType; }
            set 
            {
                if (nType != value)  // 主要是因为类型转变了才设置为null;用户画完图N次才会动绘图类型，画完一个图，绘图类型不会改变
                {
                    nType = value;
                    m_editGraph = null;
                }
                switch (nType)
                {
                    case GraphType.LineSegment:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.LassoTool:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Polygon:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Hinged:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.AutoLineSegment:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.AutoPolygon:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Vertical:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Rectangle:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Vertical_Threshold:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Horizontal_Threshold:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_Or:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_And:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_AAndM:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_AOrM:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_MAndA:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Quadrant_Threshold_MOrA:
                        CanCancelDrawGraph = true;
                        break;
                    case GraphType.Arrow:
                        CanCancelDrawGraph = true;
                        break;
                    default:
                        CanCancelDrawGraph = false;
                        break;
                }
            }
        }
        //取消绘制图中状态
        public bool CanCancelDrawGraph
        {
            // The flag is stored only; OnLeftButtonDown clears it on every left press, and after
            // that only a new Type assignment raises it again.
            get { return m_CanCancelDrawGraph; }
            set { m_CanCancelDrawGraph = value; }
        }
        
        public bool TypeJustChanged
        {
            get { return m_TypeJustChanged; }
            set { m_TypeJustChanged = value; }
        }      

        /// <summary>
        /// Holds the cursor chosen by the hover hit tests and by the key handlers; this class never
        /// applies it to a control, so the caller has to read it and show it.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                return m_cursor;
            }
            set
            {
                m_cursor = value;
            }
        }

        //是否处于无选择的情况
        public bool NoSelected()
        {
            // Clears any selection and returns true only when something had been selected, so the
            // caller can tell whether the selection changed and a repaint is needed.
            bool bFlag = false;

            if (m_selectedGraph != null)
            {
                SetGraphSelected(null);
                bFlag = true;
            }

            return bFlag;
        }
        //是否处于选择有图的情况
        public bool IsSelected()
        {
            // Reports whether a shape is selected, without changing the selection.
            if (m_selectedGraph != null)
            {
                return true;
            }

            return false;
        }
        //得运被选择的
        public IGraph GetGraphSelected()
        {
            return m_selectedGraph;
        }
        //根据指定的Graph搜索到一个关联关系节点

        //传入pt:是屏幕坐标，而图是保存在屏幕转换到容器的，故需要转换。
        public IGraph SearchGraphNear(Point pt)
        {
            // Visits visible shapes in list order and tests each one for its text label first,
            // then its points, then its edges, returning the first hit. An exception thrown by any
            // hit test makes the search return null, as if nothing were near.
            try
            {
                for (int i = 0; i < this.GraphList.Count; i++)
                {
                    if (GraphList[i].Visible && GraphList[i].IsNearText(pt, nMinDistance))
                    {
                        return GraphList[i];
                    }
                    else if (GraphList[i].Visible && GraphList[i].IsNearPoint(pt, nMinDistance))
                    {
                        return GraphList[i];
                    }
                    else if (GraphList[i].Visible && GraphList[i].IsNearEdge(pt, nMinDistance))
                    {
                        return GraphList[i];
                    }
                }

                return null;
            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// Returns the first visible shape whose area contains the point. As a fallback, a line
        /// segment with exactly two points also matches when pt.X lies between its two X values, at
        /// any height; the second branch covers segments whose end lies left of their start, so
        /// points at X 120 and 40 still match X 80.
        /// </summary>
        public IGraph SearchGraphIn(Point pt)
        {
            try
            {
                for (int i = 0; i < this.GraphList.Count; i++)
                {
                    if (GraphList[i].Visible && GraphList[i].IsPointInGraph(pt, nMinDistance))
                    {
                        return GraphList[i];
                    }
                    else if (GraphList[i].Visible && GraphList[i] is GraphLineSegment && GraphList[i].GraphInfo.Points.Count == 2)
                    {
                        if (pt.X >= GraphList[i].GraphInfo.Points[0].X && pt.X <= GraphList[i].GraphInfo.Points[1].X)
                        {
                            return GraphList[i];
                        }
                        else if (pt.X >= GraphList[i].GraphInfo.Points[1].X && pt.X <= GraphList[i].GraphInfo.Points[0].X)
                        {
                            return GraphList[i];
                        }
                    }

                }

                return null;
            }
            catch (Exception)
            {

                return null;
            }
        }

        //绘图。
        public void Draw(Graphics graphics, int clip_X = -1, int clipY = -1, int clip_W = -1, int clip_H = -1)
        {
            //编辑时先画。
            lock (m_ObjSync)
            {
                // Runs under the list lock. The shape in progress is painted first, and a lasso in
                // progress is painted through DrawTempGraph; its exceptions are logged at error
                // level. The clip arguments, -1 by default, are passed on unchanged.
                if (m_editGraph != null)
                {
                    try
                    {
                        if (m_editGraph is GraphLassoTool)
                        {
                            ((GraphLassoTool)m_editGraph).DrawTempGraph(graphics);
                        }
                        else
                        {
                            m_editGraph.Draw(graphics, clip_X, clipY, clip_W, clip_H);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        if (m_log.IsErrorEnabled)
                        {
                            m_log.Error(ex);
                        }
                    }
                }

                // Each listed shape is painted inside its own try block, so one shape that throws
                // does not stop the rest from being painted; those exceptions are dropped without
                // logging.
                for (int i = 0; i < GraphList.Count; i++)
                {
                    try
                    {
                        GraphList[i].Draw(graphics, clip_X, clipY, clip_W, clip_H);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        //---------------------------对外提供的方法
        //当画板按下应该处理的事件，Down
        public bool OnMouseDown(Graphics graphics, MouseEventArgs e)
        {
            // Passes the event to the handler for its button and returns that handler's flag,
            // which is true when shapes, points or the selection changed; events from other
            // buttons return false.
            bool bFlag = false;
            if (e.Button == MouseButtons.Left)
            {
                bFlag = OnLeftButtonDown(graphics, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                bFlag = OnRightButtonDown(graphics, e);
            }
            else if (e.Button == MouseButtons.Middle)
            {
                bFlag = OnMiddleButtonDown(graphics, e);
            }

            return bFlag;
        }
        //当画板按下应该处理的事件，Up
        public bool OnMouseUp(Graphics graphics, MouseEventArgs e)
        {
            // Passes the release to the handler for its button; releases of other buttons return
            // false.
            bool bFlag = false;
            if (e.Button == MouseButtons.Left)
            {
                bFlag = OnLeftButtonUp(graphics, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                bFlag = OnRightButtonUp(graphics, e);
            }
            else if (e.Button == MouseButtons.Middle)
            {
                bFlag = OnMiddleButtonUp(graphics, e);
            }

            return bFlag;
        }

        //当画板按下应该处理的事件，Move
        public bool OnMouseMove(Graphics graphics, MouseEventArgs e, Rectangle screenRect)
        {
            // Acts according to the current mode. In every mode, and whatever happened, the
            // position is stored in m_ptMouseMovePre at the end, so the next drag delta is always
            // measured from this event. screenRect is a copy, so the Inflate calls below shrink
            // only this method's rectangle.
            bool bFlag = false;
            Point pt = e.Location;
            switch (nType)
            {
                //IGraphInteractState.DrawState    
                case GraphType.LassoTool:// 按住左键拖动
                    // During a left drag, a selected shape is moved by the pointer delta; that
                    // selection can exist only before drawing starts, because CreateEditGraph
                    // clears it. Otherwise the pointer is clamped into screenRect and added to the
                    // lasso when it differs from the last point, which assumes the press already
                    // stored a start point.
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pt_of = new Point();
                            pt_of.X = pt.X - m_ptMouseMovePre.X;
                            pt_of.Y = pt.Y - m_ptMouseMovePre.Y;
                            graphObject.Move(pt_of);

                            bFlag = true;
                        }
                        else if (m_editGraph != null)
                        {
                            int nCount = m_editGraph.GraphInfo.Points.Count;
                            var endPoint = m_editGraph.GraphInfo.Points[nCount - 1];
                            // Clamps each axis on its own: with screenRect at (10,10) and 200 by
                            // 100 pixels, a pointer at (-5,150) becomes (10,110), because Right is
                            // 210 and Bottom is 110.
                            if (pt.X < screenRect.Left)
                            {
                                pt.X = screenRect.Left;
                            }
                            else if (pt.X > screenRect.Right)
                            {
                                pt.X = screenRect.Right;
                            }

                            if (pt.Y < screenRect.Top)
                            {
                                pt.Y = screenRect.Top;
                            }
                            else if (pt.Y > screenRect.Bottom)
                            {
                                pt.Y = screenRect.Bottom;
                            }

                            // Skipping a point equal to the last one keeps a resting pointer from
                            // piling up duplicate points.
                            if (pt != endPoint)
                            {
                                m_editGraph.AddPoint(pt);
                                bFlag = true;
                            }
                        }
                    }
                    break;
                // The last point follows the pointer. Each move removes the trailing point and
                // adds the new position, but only while more than one point exists, so the first
                // vertex is never replaced. A click appends a point that the next move replaces,
                // so the position the pointer had at the click stays as the vertex: [A, P] with a
                // click at B becomes [A, P, B], and the next move turns it into [A, P, Q].
                case GraphType.Polygon:  // 按住左键拖动
                    if (m_editGraph != null)
                    {
                        int nCount = m_editGraph.GraphInfo.Points.Count;
                            
                        if (nCount > 1)
                        {
                            m_editGraph.DeletePoint(nCount - 1);
                        }

                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                // A left drag moves a selected shape by the pointer delta, or adds the pointer to
                // the shape in progress. With no button held, the shape in progress is created on
                // demand and reduced to one point that tracks the pointer, which gives a preview
                // before the press that places it.
                case GraphType.Quadrant:  // 按住左键拖动
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pt_of = new Point();
                            pt_of.X = pt.X - m_ptMouseMovePre.X;
                            pt_of.Y = pt.Y - m_ptMouseMovePre.Y;
                            graphObject.Move(pt_of);

                            bFlag = true;
                        }
                        else if (m_editGraph != null)
                        {
                            m_editGraph.AddPoint(pt);
                            bFlag = true;
                        }
                    }
                    else if ( e.Button == MouseButtons.None)
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                // All threshold quadrant variants keep a one-point preview at the pointer whatever
                // buttons are held, creating the shape in progress on first use; the next press
                // fixes that point and completes the shape.
                case GraphType.Quadrant_Threshold_Or:
                case GraphType.Quadrant_Threshold_And:
                case GraphType.Quadrant_Threshold_AAndM:
                case GraphType.Quadrant_Threshold_AOrM:
                case GraphType.Quadrant_Threshold_MAndA:
                case GraphType.Quadrant_Threshold_MOrA:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                    }
                    m_editGraph.RemoveAllPoint();
                    m_editGraph.AddPoint(pt);
                    bFlag = true;
                    break;
                // Same pattern as the quadrant: a left drag moves a selected shape or adds points,
                // and a hover keeps a single tracking point. The press later expands that point
                // into the hinged shape's five points.
                case GraphType.Hinged: // 按住左键拖动
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pt_of = new Point();
                            pt_of.X = pt.X - m_ptMouseMovePre.X;
                            pt_of.Y = pt.Y - m_ptMouseMovePre.Y;
                            graphObject.Move(pt_of);

                            bFlag = true;
                        }
                        else if (m_editGraph != null)
                        {
                            m_editGraph.AddPoint(pt);
                            bFlag = true;
                        }
                    }
                    else if (e.Button == MouseButtons.None)
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                // Same drag and hover pattern as the quadrant, giving a vertical line preview at
                // the pointer until a press places it.
                case GraphType.Vertical:// 按住左键拖动
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pt_of = new Point();
                            pt_of.X = pt.X - m_ptMouseMovePre.X;
                            pt_of.Y = pt.Y - m_ptMouseMovePre.Y;
                            graphObject.Move(pt_of);

                            bFlag = true;
                        }
                        else if (m_editGraph != null)
                        {
                            m_editGraph.AddPoint(pt);
                            bFlag = true;
                        }
                    }
                    else if (e.Button == MouseButtons.None)
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                case GraphType.Vertical_Threshold: // 画垂直或水平线直接通过鼠标移动生成
                case GraphType.Horizontal_Threshold:
                    // Created on demand so that a hover alone shows the line before any press.
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                    }
                    m_editGraph.RemoveAllPoint();
                    m_editGraph.AddPoint(pt);
                    bFlag = true;
                    break;
                // Keeps the first corner and replaces the second with the pointer:
                // [(10,10),(50,40)] with the pointer at (60,45) becomes [(10,10),(60,45)]. Nothing
                // happens until a press has created the shape.
                case GraphType.Rectangle:
                case GraphType.Rectangle_ZoomIn: // 按住左键
                    if (m_editGraph != null)
                    {
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            PointF pt1 = m_editGraph.GraphInfo.Points[0];
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(pt1);
                        }
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                // The second point takes the pointer's X but the first point's Y, so the segment
                // stays horizontal: a first point at (30,80) and a pointer at (90,120) give a
                // second point at (90,80). Points[0] is read before the count check, which assumes
                // the press stored the first point.
                case GraphType.LineSegment:
                case GraphType.LineSegment_ZoomIn: // 按住左键
                    if (m_editGraph != null)
                    {
                        PointF ptFirst = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptFirst);
                        }
                        PointF ptTmp=new PointF();
                        ptTmp.X = (float)pt.X;
                        ptTmp.Y = ptFirst.Y;
                        m_editGraph.AddPoint(ptTmp);
                        bFlag = true;
                    }
                    break;

                // Like the rectangle: the start point stays and the end point follows the pointer
                // freely in both axes.
                case GraphType.Arrow:
                    if (m_editGraph != null)
                    {
                        PointF pt1 = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(pt1);
                        }
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    break;
                // Moves the label of the selected shape by the pointer delta on each axis, using
                // the label index found by the earlier IsNearText test. An axis gets no movement
                // while the pointer is on or beyond that side of screenRect, so the label stops at
                // the edge but still slides along it.
                case GraphType.MoveText:
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pt_of = new Point();
                            if (pt.X <= screenRect.Left || pt.X >= screenRect.Right)
                            {
                                pt_of.X = 0;
                            }
                            else
                            {
                                pt_of.X = pt.X - m_ptMouseMovePre.X;
                            }

                            if (pt.Y <= screenRect.Top || pt.Y >= screenRect.Bottom)
                            {
                                pt_of.Y = 0;
                            }
                            else
                            {
                                pt_of.Y = pt.Y - m_ptMouseMovePre.Y;
                            }

                            graphObject.MoveText(pt_of, graphObject.IndexNearText);

                            bFlag = true;
                        }
                    }
                    break;
                // Clamps the pointer into screenRect shrunk by 2 pixels on every side, with Right
                // - 1 and Bottom - 1 as the largest values. For a 300 by 200 rectangle at the
                // origin the limits become X 2 to 297 and Y 2 to 197, so (305,-4) becomes (297,2).
                // The vertex found by the earlier IsNearPoint test then moves to that position.
                case GraphType.MovePoint:
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            Point pointInGraph = new Point();

                            screenRect.Inflate(-2, -2);

                            if (pt.X < screenRect.Left)
                            {
                                pointInGraph.X = screenRect.Left;
                            }
                            else if (pt.X > (screenRect.Right - 1))
                            {
                                pointInGraph.X = screenRect.Right - 1;
                            }
                            else
                            {
                                pointInGraph.X = pt.X ;
                            }

                            if (pt.Y < screenRect.Top)
                            {
                                pointInGraph.Y = screenRect.Top ;
                            }
                            else if (pt.Y > (screenRect.Bottom - 1))
                            {
                                pointInGraph.Y = screenRect.Bottom - 1;
                            }
                            else
                            {
                                
                                pointInGraph.Y = pt.Y;
                            }



                            graphObject.MovePointNear(pointInGraph, graphObject.IndexNearPoint);
                            
                            // 坐标点变化点后，标示不变化
                            graphObject.GraphInfo.NamePositionUserDefine = false;

                            bFlag = true;
                        }
                    }
                    break;
                // Uses the same clamp as MovePoint and then moves the edge found by the earlier
                // IsNearEdge test to the clamped position.
                case GraphType.MoveEdge:
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            // 边上移动时的位置
                            Point pointInGraph = new Point();

                            screenRect.Inflate(-2, -2);

                            if (pt.X < screenRect.Left)
                            {
                                pointInGraph.X = screenRect.Left ;
                            }
                            else if (pt.X > (screenRect.Right - 1))
                            {
                                pointInGraph.X = screenRect.Right - 1  ;
                            }
                            else
                            {
                                pointInGraph.X = pt.X ;
                            }

                            if (pt.Y < screenRect.Top)
                            {
                                pointInGraph.Y = screenRect.Top;
                            }
                            else if (pt.Y > (screenRect.Bottom - 1))
                            {
                                pointInGraph.Y = screenRect.Bottom- 1;
                            }
                            else
                            {
                                pointInGraph.Y = pt.Y;
                            }

                            graphObject.MoveEdgeNear(pointInGraph, graphObject.IndexNearEdge);

                            // 坐标点变化点后，标示不变化
                            graphObject.GraphInfo.NamePositionUserDefine = false;

                            bFlag = true;
                        }
                    }
                    break;
                // Moves the whole shape so that its first point ends at the pointer minus the grab
                // offset recorded on the press. At or beyond a shrunk border the pointer
                // coordinate is replaced by that border, so the offset is kept and the grab spot
                // stops at the edge. Example: first point (100,50), offset (10,10), pointer
                // (130,70) gives a move of (20,10), putting the first point at (120,60).
                case GraphType.MoveObject:
                    if (e.Button == MouseButtons.Left)
                    {
                        GraphObject graphObject = (GraphObject)GetGraphSelected();
                        if (graphObject != null)
                        {
                            screenRect.Inflate(-2, -2);

                            Point pt_of = new Point();
                            if (pt.X <= screenRect.Left)
                            {
                                pt_of.X = (int)screenRect.Left - ((int)graphObject.GraphInfo.Points[0].X + m_ptMouseDownGraph.X );
                            }
                            else if (pt.X >= (screenRect.Right - 1))
                            {
                                pt_of.X = (int)screenRect.Right - 1 - ((int)graphObject.GraphInfo.Points[0].X + m_ptMouseDownGraph.X);
                            }
                            else
                            {
                                pt_of.X = pt.X - m_ptMouseDownGraph.X - (int)graphObject.GraphInfo.Points[0].X;
                            }

                            if (pt.Y <= screenRect.Top)
                            {
                                pt_of.Y = (int)screenRect.Top - ((int)graphObject.GraphInfo.Points[0].Y + m_ptMouseDownGraph.Y);
                            }
                            else if (pt.Y >= (screenRect.Bottom - 1))
                            {
                                pt_of.Y = (int)screenRect.Bottom - 1 - ((int)graphObject.GraphInfo.Points[0].Y + m_ptMouseDownGraph.Y);
                            }
                            else
                            {
                                pt_of.Y = pt.Y  - m_ptMouseDownGraph.Y - (int)graphObject.GraphInfo.Points[0].Y;
                            }
                            
                            graphObject.Move(pt_of);

                            bFlag = true;
                        }
                    }
                    break;
                // Only hovering is handled in Null mode: the cursor is updated from the hit zones,
                // and in dynamic mode shape visibility follows the pointer. Only a visibility
                // change makes the method return true; a cursor change alone does not.
                case GraphType.Null:// 按住左键拖动
                    if (e.Button == MouseButtons.None)
                    {
                        OnMouseMove_SelectGraph(pt);
                        if (VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
                        {
                            bFlag = OnMouseMove_DynamicVisibleGraph(pt);
                        }
                    }
                    break;

                // Resizes the selected polygon or lasso through ChangeGraphArea, using the handle
                // armed when the press hit a change area, with the pointer clamped the same way as
                // in MovePoint.
                case GraphType.Graph_Scale:
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_selectedGraph != null)
                        {
                            Point point = new Point();

                            screenRect.Inflate(-2, -2);

                            if (pt.X < screenRect.Left)
                            {
                                point.X = screenRect.Left;
                            }
                            else if (pt.X > (screenRect.Right - 1))
                            {
                                point.X = screenRect.Right - 1;
                            }
                            else
                            {
                                point.X = pt.X;
                            }

                            if (pt.Y < screenRect.Top)
                            {
                                point.Y = screenRect.Top;
                            }
                            else if (pt.Y > (screenRect.Bottom - 1))
                            {
                                point.Y = screenRect.Bottom - 1;
                            }
                            else
                            {
                                point.Y = pt.Y;
                            }

                            ((GraphObject)m_selectedGraph).ChangeGraphArea(point);
                            // 坐标点变化点后，标示不变化
                            m_selectedGraph.GraphInfo.NamePositionUserDefine = false;
                            bFlag = true;
                        }
                    
                    }
                    break;
                default:
                    break;
            }

            m_ptMouseMovePre.X = pt.X;
            m_ptMouseMovePre.Y = pt.Y;

            return bFlag;
        }

        //当鼠标leave控制画板的事件。
        public bool OnMouseLeave()
        {
            // Only Null mode in dynamic visibility reacts: every unselected shape is hidden, and
            // true is returned when any visibility flag changed.
            bool bFlag = false;

            GraphType type = this.Type;
            switch (type)
            {
                case GraphType.Null:// 按住左键拖动
                    if (VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
                    {
                        bFlag = OnMouseLeave_DynamicVisibleGraph();
                    }
                    break;
                default:
                    break;
            }

            return bFlag;

        }


        //设置光标的种类
        private void OnMouseMove_SelectGraph(Point pt)
        {
            // Chooses the cursor for the zone under the pointer, in the same order SetGraphType
            // uses on a press, so the cursor shows what a press will do: scale handle, label,
            // vertex, inside, edge that accepts a new point, then other edges. Rectangle corners 0
            // and 2 show a diagonal NW-SE cursor and corners 1 and 3 a NE-SW one; rectangle edges
            // 0 and 2 show left-right and edges 1 and 3 up-down; quadrant edge 0 shows left-right
            // and edge 1 up-down.
            GraphObject graph = (GraphObject)GetGraphSelected();
            if (graph != null)
            {
                if (graph.Visible && IsPolygonOrLassoTool(graph) && graph.SelectChangeAreaIndex(pt))
                {
                    Cursor = graph.Cursor;
                    // SelectChangeAreaIndex armed a handle only to pick the cursor, so the index
                    // is reset to -1 here; a press calls SelectChangeAreaIndex again to arm it for
                    // real.
                    graph.SelectedChangeAreaIndex = -1;
                    
                }
                else if (graph.Visible && graph.IsNearText(pt, nMinDistance))
                {
                    Cursor = Cursors.Hand;
                }
                else if (graph.Visible && graph.IsNearPoint(pt, nMinDistance))
                {
                    // Compares exact types, so a subclass of GraphRectangle does not count as a
                    // rectangle and falls through to the other branches.
                    if (typeof(GraphRectangle) == graph.GetType())
                    {
                        switch (graph.IndexNearPoint)
                        {
                            case 0:
                            case 2:

                                Cursor = Cursors.SizeNWSE;
                                break;
                            case 1:
                            case 3:

                                Cursor = Cursors.SizeNESW;
                                break;
                            default:
                                break;
                        }


                    }
                    else if (typeof(GraphLineSegment) == graph.GetType())
                    {
                        Cursor = Cursors.SizeWE;

                    }
                    else if (!IsLassoTool(graph))
                    {
                        Cursor = Cursors.Cross;
                    }
                }
                else if (graph.Visible && graph.IsPointInGraph(pt))
                {
                    Cursor = Cursors.SizeAll;
                }
                else if (graph.Visible && !IsLassoTool(graph) && graph.IsNearEdge(pt, nMinDistance) && graph.IsCanAdd())
                {
                    Cursor = Cursors.Hand;
                }
                else if (graph.Visible && graph.IsNearEdge(pt, nMinDistance) && !graph.IsCanAdd())
                {
                    if (typeof(GraphLineSegment) == graph.GetType())
                    {
                        Cursor = Cursors.SizeAll;
                    }
                    else if (typeof(GraphVertical) == graph.GetType())
                    {
                        Cursor = Cursors.SizeWE;

                    }
                    else if (typeof(GraphRectangle) == graph.GetType())
                    {
                        switch (graph.IndexNearEdge)
                        {
                            case 0:
                            case 2:

                                Cursor = Cursors.SizeWE;
                                break;
                            case 1:
                            case 3:

                                Cursor = Cursors.SizeNS;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (typeof(GraphQuadrant) == graph.GetType())
                    {
                        switch (graph.IndexNearEdge)
                        {
                            case 0:
                                Cursor = Cursors.SizeWE;
                                break;
                            case 1:
                                Cursor = Cursors.SizeNS;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (typeof(GraphHingedEx) == graph.GetType())
                    {
                        Cursor = Cursors.Arrow;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;// 在3Ddotplot 坐标轴设置状态下设置不显示图鼠标形状
                    }
                    
                }
                else
                {
                    this.Cursor = Cursors.Arrow;// 在3Ddotplot 坐标轴设置状态下设置不显示图鼠标形状
                }
                
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// A shape is shown when it is selected or when IsGraphVisible reports the pointer within
        /// its range, and hidden otherwise. Flags are written only when they change, and true is
        /// returned only then, so the caller can skip a repaint when nothing changed.
        /// </summary>
        private bool OnMouseMove_DynamicVisibleGraph(Point pt)
        {
            bool bFlag = false;
            bool bVisibleTmp = false;
            for (int i = 0; i < GraphList.Count; i++)
            {
                if (GraphList[i].Select)
                {
                    bVisibleTmp = true;
                }
                else if (GraphList[i].IsGraphVisible(pt))//鼠标移进图范围
                {
                    bVisibleTmp = true;
                }
                else
                {
                    bVisibleTmp = false;
                }

                if (GraphList[i].Visible != bVisibleTmp)//状态不同才修改? 
                {
                    bFlag = true;
                    GraphList[i].Visible = bVisibleTmp;
                }
            }

            return bFlag;
        } 
        /// <summary>
        /// With the pointer gone, only selected shapes stay visible; true is returned only when a
        /// flag actually changed.
        /// </summary>
        private bool OnMouseLeave_DynamicVisibleGraph()
        {
            bool bFlag = false;
            bool bVisibleTmp = false;
            for (int i = 0; i < GraphList.Count; i++)
            {
                if (GraphList[i].Select)
                {
                    bVisibleTmp = true;
                }       
                else
                {
                    bVisibleTmp = false;
                }

                if (GraphList[i].Visible != bVisibleTmp)//状态不同才修改? 
                {
                    bFlag = true;
                    GraphList[i].Visible = bVisibleTmp;
                }
            }

            return bFlag;
        } 
        private bool OnMouseMove_StaticVisibleGraph(Point pt)
        {
            bool bFlag = false;

            bool bVisibleTmp = true;
            for (int i = 0; i < GraphList.Count; i++)
            {
                if (GraphList[i].Visible != bVisibleTmp)//状态不同才修改? 
                {
                    bFlag = true;
                    GraphList[i].Visible = bVisibleTmp;
                }
            }

            return bFlag;
        }

        //当鼠标点击keyboard控制画板的事件，Down
        public bool OnKeyDown(Graphics graphics, KeyEventArgs e, Rectangle screenRect)
        {
            // Delete removes the selected shape, which also detaches it and clears the selection,
            // and then sends GraphDeleted while the removed shape is reachable through EditGraph.
            // Delete and the arrow keys return true even when nothing is selected, so the caller
            // treats the key as handled; other keys return false.
            if (e.KeyCode == Keys.Delete)
            {
                IGraph graph = GetGraphSelected();
                if (graph != null)
                {
                    RemoveGraph(graph);

                    this.m_editGraph = graph;
                    Notify((int)GraphNotify.GraphDeleted);// 异步消息处理，处理完回置为null
                    this.m_editGraph = null;

                    Cursor = Cursors.Arrow;
                }

                return true;
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                IGraph graph = GetGraphSelected();
                if (graph != null)
                {
                    StartTrimmingGraph(e.KeyCode, e.Control, graph, screenRect);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Releasing an arrow key ends the nudge, which puts nType back to Null and sends
        /// GraphModified if the shape moved by at least a pixel.
        /// </summary>
        public bool OnKeyUp(Graphics graphics, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                EndTrimmingGraph();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Chooses how a shape is nudged: a Vertical line moves edge 0 sideways, a Quadrant moves
        /// edge 0 for Left and Right and edge 1 for Up and Down, a Hinged shape moves point 0, and
        /// any other shape moves whole. nType is set to the matching move mode until key up; a key
        /// rejected by IsInvalidKeyOperator changes nothing.
        /// </summary>
        private void StartTrimmingGraph(Keys keyCode, bool isCtrlTrimming, IGraph graph,Rectangle screenRect)
        {
            bool invalidKeyOperator = IsInvalidKeyOperator(keyCode, graph);
            if (!invalidKeyOperator)
            {
                if (graph.GraphInfo.Type == GraphType.Vertical)
                {
                    nType = GraphType.MoveEdge;
                    DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, 0);
                    return;
                }

                if (graph.GraphInfo.Type == GraphType.Quadrant)
                {
                    nType = GraphType.MoveEdge;
                    if (keyCode == Keys.Left || keyCode == Keys.Right)
                    {
                       
                        DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, 0);
                    }
                    else if (keyCode == Keys.Up || keyCode == Keys.Down)
                    {
                        
                        DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, 1);
                    }
                    return;
                }
                if (graph.GraphInfo.Type == GraphType.Hinged)
                {
                    nType = GraphType.MovePoint;
                    DoMovePointHandle(keyCode, isCtrlTrimming, graph, screenRect, 0);
                    return;
                }

                nType = GraphType.MoveObject;
                DoMoveGraphObjectHandle(keyCode, isCtrlTrimming, graph, screenRect);
            }
        }

        /// <summary>
        /// Compares the recorded reference point with the point now at the same index. A change of
        /// at least one pixel on either axis recomputes the interpolation and sends GraphModified
        /// from the shape itself; that message reaches this class's observers through Update while
        /// EditGraph points at the shape. Example: recorded (100,40) and now (108,40) give a
        /// difference of 8, so the notice is sent.
        /// </summary>
        private void EndTrimmingGraph()
        {
            if (GetGraphSelected() != null || m_DicPointIndexAndPointInfo.Count > 0)
            {
                nType = GraphType.Null;
            }

            if (m_DicPointIndexAndPointInfo.Count > 0)
            {
                GraphObject graph = (GraphObject)GetGraphSelected();
                if (graph != null)
                {
                    int index = m_DicPointIndexAndPointInfo.Keys.ToArray()[0];
                    PointF pt01 = m_DicPointIndexAndPointInfo.Values.ToArray()[0];

                    // Guards against the shape having fewer points than the recorded index before
                    // the comparison reads it.
                    if (graph.GraphInfo.Points.Count > index)
                    {
                        PointF pt02 = graph.GraphInfo.Points[index];
                        if (Math.Abs(pt01.X - pt02.X) >=1 || Math.Abs(pt01.Y - pt02.Y) >= 1)
                        {
                            m_editGraph = graph;
                            graph.CalcInterpolationPoint();
                            graph.Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                    }
                    
                }
            }

            // The dictionary is cleared in every case, so the next key press records a fresh
            // reference point.
            m_DicPointIndexAndPointInfo.Clear();
        }

        /// <summary>
        /// Only Up or Down on a Vertical line is rejected, since that line moves sideways only;
        /// every other pairing of key and shape is allowed.
        /// </summary>
        private bool IsInvalidKeyOperator(Keys keyCode, IGraph graph)
        {
            bool flg = false;
            if (graph.GraphInfo.Type == GraphType.Vertical)
            {
                if (keyCode == Keys.Up || keyCode == Keys.Down)
                {
                    flg = true;
                }
            }
            return flg;
        }

        /// <summary>
        /// Takes point 0 moved by the nudge step, truncates it to whole pixels, clamps it with
        /// CheckPointBoundary and moves the vertex at the given index there. The only caller passes
        /// index 0, so the reference point and the moved point are the same.
        /// </summary>
        private void DoMovePointHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect, int index)
        {
            PointF trimmingPoint = GenernatePointOfMovePoint(isCtrlTrimming, graph, keyCode);
            Point pt = new Point((int)trimmingPoint.X, (int)trimmingPoint.Y);

            GraphObject graphObject = graph as GraphObject;
            if (graphObject != null)
            {
                Point pointInGraph = CheckPointBoundary(screenRect, pt);

                graphObject.MovePointNear(pointInGraph, index);
                // 坐标点变化点后，标示不变化
                graphObject.GraphInfo.NamePositionUserDefine = false;
            }
        }

        /// <summary>
        /// Clamps pt into screenRect shrunk by 2 pixels per side, with inclusive limits of Left to
        /// Right - 1 and Top to Bottom - 1. For (0,0) and 300 by 200 the limits are X 2 to 297 and
        /// Y 2 to 197, so (-10,250) becomes (2,197). The rectangle is a copy, so the caller's value
        /// is unchanged.
        /// </summary>
        private Point CheckPointBoundary(Rectangle screenRect, Point pt)
        {
            Point pointInGraph = new Point();

            screenRect.Inflate(-2, -2);

            if (pt.X < screenRect.Left)
            {
                pointInGraph.X = screenRect.Left;
            }
            else if (pt.X > (screenRect.Right - 1))
            {
                pointInGraph.X = screenRect.Right - 1;
            }
            else
            {
                pointInGraph.X = pt.X;
            }

            if (pt.Y < screenRect.Top)
            {
                pointInGraph.Y = screenRect.Top;
            }
            else if (pt.Y > (screenRect.Bottom - 1))
            {
                pointInGraph.Y = screenRect.Bottom - 1;
            }
            else
            {

                pointInGraph.Y = pt.Y;
            }
            return pointInGraph;
        }

        /// <summary>
        /// Takes point 0 moved by the nudge step, truncates and clamps it, then moves the given
        /// edge to it: edge 0 for Vertical lines and for sideways quadrant moves, edge 1 for
        /// vertical quadrant moves.
        /// </summary>
        private void DoMoveEdgeHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect, int indexEdge)
        {
            PointF trimmingPoint = GeneratePointOfMoveEdge(isCtrlTrimming, graph, keyCode);
            Point pt = new Point((int)trimmingPoint.X, (int)trimmingPoint.Y);

            GraphObject graphObject = graph as GraphObject;
            
            if (graphObject != null)
            {
                // 边上移动时的位置
                Point pointInGraph = CheckPointBoundary(screenRect, pt);
            
                graphObject.MoveEdgeNear(pointInGraph, indexEdge);
                
                // 坐标点变化点后，标示不变化
                graphObject.GraphInfo.NamePositionUserDefine = false;
            }
        }


        /// <summary>
        /// Moves the whole shape by the distance the nudge step moved the reference point, both
        /// rounded to whole pixels. When the moved reference would pass the shrunk border in the
        /// key's direction, the move instead puts the reference exactly on that border. Example:
        /// step 8, shrunk Left 2, reference X 6 with Left pressed gives -2, which is past 2, so the
        /// move is 2 - 6 = -4. Only the key's axis moves, and the other component stays 0.
        /// </summary>
        private void DoMoveGraphObjectHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect)
        {
            PointF referPoint;
            PointF trimmingPoint = GeneratePointOfMoveObject(isCtrlTrimming, graph, keyCode, out referPoint);
            Point pt = new Point((int)Math.Round(trimmingPoint.X), (int)Math.Round(trimmingPoint.Y));

            GraphObject graphObject = graph as GraphObject;
            if (graphObject != null)
            {
                Point pt_of = new Point();

                screenRect.Inflate(-2, -2);
                if (pt.X < screenRect.Left && keyCode == Keys.Left)
                {
                    pt_of.X = screenRect.Left - (int)Math.Round(referPoint.X);
                }
                else if (pt.X >= (screenRect.Right - 1) && keyCode == Keys.Right)
                {
                    pt_of.X = screenRect.Right - 1 - (int)Math.Round(referPoint.X);
                }
                else if (keyCode == Keys.Left || keyCode == Keys.Right)
                {
                    pt_of.X = pt.X - (int)Math.Round(referPoint.X);
                }

                if (pt.Y <= screenRect.Top && keyCode == Keys.Up)
                {
                    pt_of.Y = screenRect.Top - (int)Math.Round(referPoint.Y);
                }
                else if (pt.Y >= (screenRect.Bottom - 1) && keyCode == Keys.Down)
                {
                    pt_of.Y = screenRect.Bottom - 1 - (int)Math.Round(referPoint.Y);
                }
                else if (keyCode == Keys.Up || keyCode == Keys.Down)
                {
                    pt_of.Y = pt.Y - (int)Math.Round(referPoint.Y);
                }

                graphObject.Move(pt_of);
            }
        }

        /// <summary>
        /// Steps 1 pixel with Ctrl and 8 pixels without, using screen axes where Y grows downward,
        /// so Up subtracts from Y. referPoint returns the unmoved reference so the caller can turn
        /// the result into a move delta.
        /// </summary>
        private PointF GeneratePointOfMoveObject(bool isCtrlTrimming, IGraph graph, Keys keyCode, out PointF referPoint)
        {
            PointF pointOrigin = FindMoveObjectFitablePoint(keyCode, graph);
            referPoint = pointOrigin;

            PointF pt = new PointF(pointOrigin.X, pointOrigin.Y);

            int trimmingOffset = 0;
            if (isCtrlTrimming)
            {
                trimmingOffset = m_TrimmingWithCtrlKeyOffset;
            }
            else
            {
                trimmingOffset = m_TrimmingOffset;
            }
            if (keyCode == Keys.Up)
            {
                pt.Y -= trimmingOffset;
            }
            else if (keyCode == Keys.Down)
            {
                pt.Y += trimmingOffset;
            }
            else if (keyCode == Keys.Left)
            {
                pt.X -= trimmingOffset;
            }
            else if (keyCode == Keys.Right)
            {
                pt.X += trimmingOffset;
            }
            return pt;
        }

        /// <summary>
        /// Picks the extreme point for the key: the largest Y for Up, the smallest Y for Down, the
        /// largest X for Left and the smallest X for Right; on a tie the earliest point wins, and
        /// any other key returns point 0. The choice is recorded for EndTrimmingGraph only on the
        /// first key-down of a nudge. The shape must have at least one point.
        /// </summary>
        private PointF FindMoveObjectFitablePoint(Keys keyCode, IGraph graph)
        {
            PointF[] pts = graph.GraphInfo.Points.ToArray();
            PointF pt_result = pts[0];
            int index = 0;
            switch (keyCode)
            {
                case Keys.Up:
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF pt = pts[i];
                            if (pt.Y > pt_result.Y)
                            {
                                pt_result = pt;
                                index = i;
                            }
                        }
                    }
                    break;
                case Keys.Down:
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF pt = pts[i];
                            if (pt.Y < pt_result.Y)
                            {
                                pt_result = pt;
                                index = i;
                            }
                        }
                    }
                    break;
                case Keys.Left:
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF pt = pts[i];
                            if (pt.X > pt_result.X)
                            {
                                pt_result = pt;
                                index = i;
                            }
                        }
                    }
                    break;
                case Keys.Right:
                    {
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF pt = pts[i];
                            if (pt.X < pt_result.X)
                            {
                                pt_result = pt;
                                index = i;
                            }
                        }
                    }
                    break;
            }

            if (m_DicPointIndexAndPointInfo.Count == 0)
            {
                m_DicPointIndexAndPointInfo.Add(index, pt_result);
            }
            return pt_result;
        }

        private PointF GeneratePointOfMoveEdge(bool isCtrlTrimming, IGraph graph, Keys keyCode)
        {
           // Recorded only while no reference is stored, so auto-repeat keeps the position from
           // before the nudge began.
           PointF ptReference = graph.GraphInfo.Points[0];// 以边上第一个点为参考点
            if (m_DicPointIndexAndPointInfo.Count == 0)
            {
                m_DicPointIndexAndPointInfo.Add(0, ptReference);
            }
            PointF pt = new PointF(ptReference.X, ptReference.Y);

            int trimmingOffset = 0;
            if (isCtrlTrimming)
            {
                trimmingOffset = m_TrimmingWithCtrlKeyOffset;
            }
            else
            {
                trimmingOffset = m_TrimmingOffset;
            }
            // A Vertical line shifts only in X; a Quadrant shifts along the key's axis; for any
            // other type the point comes back unchanged.
            if (graph.GraphInfo.Type == GraphType.Vertical)
            {
                if (keyCode == Keys.Left)
                {
                    pt.X -= trimmingOffset;
                }
                else if (keyCode == Keys.Right)
                {
                    pt.X += trimmingOffset;
                }
            }
            else if (graph.GraphInfo.Type == GraphType.Quadrant)
            {
                if (keyCode == Keys.Up)
                {
                    pt.Y -= trimmingOffset;
                }
                else if (keyCode == Keys.Down)
                {
                    pt.Y += trimmingOffset;
                }
                else if (keyCode == Keys.Left)
                {
                    pt.X -= trimmingOffset;
                }
                else if (keyCode == Keys.Right)
                {
                    pt.X += trimmingOffset;
                }
            }
            return pt;
        }

        private PointF GenernatePointOfMovePoint(bool isCtrlTrimming, IGraph graph, Keys keyCode)
        {
            // Records point 0 as the reference on the first key-down only, then shifts it one step
            // in the key's direction, 1 pixel with Ctrl and 8 without.
            PointF ptRefrenced = graph.GraphInfo.Points[0];// 以边上第一个点为参考点
            if (m_DicPointIndexAndPointInfo.Count == 0)
            {
                m_DicPointIndexAndPointInfo.Add(0, ptRefrenced);
            }
            PointF pt = new PointF(ptRefrenced.X, ptRefrenced.Y);

            int trimmingOffset = 0;
            if (isCtrlTrimming)
            {
                trimmingOffset = m_TrimmingWithCtrlKeyOffset;
            }
            else
            {
                trimmingOffset = m_TrimmingOffset;
            }
           
            if (keyCode == Keys.Up)
            {
                pt.Y -= trimmingOffset;
            }
            else if (keyCode == Keys.Down)
            {
                pt.Y += trimmingOffset;
            }
            else if (keyCode == Keys.Left)
            {
                pt.X -= trimmingOffset;
            }
            else if (keyCode == Keys.Right)
            {
                pt.X += trimmingOffset;
            }
            return pt;
        }

        //---------------------------鼠标拖动，Left键
        protected bool OnLeftButtonDown(Graphics graphics, MouseEventArgs e)
        {
            // Every left press clears CanCancelDrawGraph. Drawing types either start a shape or,
            // for tools that finish in one click, create and finish it at once. Null and the move
            // modes arm an edit on the selected shape or select one under the pointer. The press
            // position is stored afterwards, so the cases compare the new press with the previous
            // one.
            bool bFlag = false;

            Point pt = e.Location;
            m_CanCancelDrawGraph = false; // 拖动一个点变化，不能取消右边画图类型，如取消其他右键按钮操作画图模式设为null，不可操作状态了

            switch (nType)
            {

                // The first press creates the lasso and stores its start point when the shape
                // accepts points; the drag adds the rest. A later press with at least three points
                // completes it, though a release after a drag normally completes it first.
                case GraphType.LassoTool:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                        if (m_editGraph.IsCanAdd())
                        {
                            m_editGraph.AddPoint(pt);
                            bFlag = true;
                        }
                    }
                    else if (m_editGraph.GraphInfo.Points.Count >= 3)
                    {
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    
                    break;
                // Asks observers for default points by sending GetAutoGate_DefaultGraphParameter
                // with the press position as CentroidPoint, and reads msg.ListPoints as soon as
                // Notify returns, so only points filled in during that call are used. The shape is
                // then finished in the same click.
                case GraphType.AutoLineSegment:
                    {
                        Msg_GetAutoGate_DefaultGraphParameter msg = new Msg_GetAutoGate_DefaultGraphParameter();

                        msg.CentroidPoint = pt;
                        Notify((int)GraphNotify.GetAutoGate_DefaultGraphParameter, msg);

                        m_editGraph = (GraphObject)GraphFactory.CreateInstance(GraphType.AutoLineSegment);
                        SetGraphSelected(null);

                        var list = msg.ListPoints;
                        foreach (var item in list)
                        {
                            m_editGraph.AddPoint(item);
                        }

                    }

                    bFlag = true;

                    // The generated shape is added hidden, so it does not appear until something
                    // sets it visible.
                    m_editGraph.Visible = false;

                    AddGraph(m_editGraph);
                    m_TimeStamp.Modify();
                    nType = GraphType.Null;
                    Notify((int)GraphNotify.UserGraphEnd);
                    m_editGraph = null;
                    bFlag = true;
                    break;

                // Same one-click flow as the automatic line segment, with interpolation computed
                // once the points are in; AddGraph computes it again when the shape is added.
                case GraphType.AutoPolygon:
                    {
                        Msg_GetAutoGate_DefaultGraphParameter msg = new Msg_GetAutoGate_DefaultGraphParameter();

                        msg.CentroidPoint = pt;
                        Notify((int)GraphNotify.GetAutoGate_DefaultGraphParameter, msg);

                        m_editGraph = (GraphObject)GraphFactory.CreateInstance(GraphType.AutoPolygon);
                        SetGraphSelected(null);

                        var list = msg.ListPoints;
                        foreach (var item in list)
                        {
                            m_editGraph.AddPoint(item);
                        }

                        m_editGraph.CalcInterpolationPoint();

                    }

                    bFlag = true;

                    m_editGraph.Visible = false;

                    AddGraph(m_editGraph);
                    m_TimeStamp.Modify();
                    nType = GraphType.Null;
                    Notify((int)GraphNotify.UserGraphEnd);
                    m_editGraph = null;
                    bFlag = true;
                    break;
                case GraphType.Polygon:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                    }


                    // MouseEventArgs.Clicks is 1 for a single press and 2 for the second press of
                    // a double click. A single press appends the pointer as a vertex unless it
                    // hits the previous press position. A double click completes the polygon when
                    // it has more than three points, first deleting the trailing point. Example:
                    // [A, B, C, P] and a double click at P: the first press adds P2, giving five
                    // points, and the double-click event removes P2 and finishes [A, B, C, P].
                    if (e.Clicks == 1)
                    {
                        m_bAddPoint = false;
                        if (m_editGraph.IsCanAdd())
                        {
                            if (pt != m_ptButtonDownPre)  // 快速点击两次不加入新点
                            {
                                m_editGraph.AddPoint(pt);
                                m_bAddPoint = true;
                                bFlag = true;
                            }
                        }
                    }
                    else
                    {
                        // 点计数大于3才形成一个多边形，因为第一点是鼠标按下时已记录
                        if (m_editGraph.GraphInfo.Points.Count > 3)
                        {
                            bool bMouseDoubleClick = false;
                            if (m_bAddPoint)
                            {
                                bMouseDoubleClick = true;
                            }
                            else if (m_editGraph.GraphInfo.Points[m_editGraph.GraphInfo.Points.Count - 2] == pt)
                            {
                                bMouseDoubleClick = true;
                            }

                            if (bMouseDoubleClick)
                            {
                                m_editGraph.DeletePoint(m_editGraph.GraphInfo.Points.Count - 1);
                                AddGraph(m_editGraph);
                                m_TimeStamp.Modify();
                                nType = GraphType.Null;
                                Notify((int)GraphNotify.UserGraphEnd);
                                m_editGraph = null;
                                bFlag = true;
                            }
                        }
                    }
                    break;

                // One press places the quadrant's single point at the pointer and completes the
                // shape at once.
                case GraphType.Quadrant:
                case GraphType.Quadrant_Threshold_Or:
                case GraphType.Quadrant_Threshold_And:
                case GraphType.Quadrant_Threshold_AAndM:
                case GraphType.Quadrant_Threshold_AOrM:
                case GraphType.Quadrant_Threshold_MAndA:
                case GraphType.Quadrant_Threshold_MOrA:
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                    }
                    break;
                // Builds the hinged shape in one press: the centre at the pointer, then left,
                // right, top and bottom points 3 pixels inside the visible clip on the lines
                // through the centre. The order matters because key nudges move point 0, the
                // centre. With a 400 by 300 clip at the origin and a press at (120,90) the points
                // are (120,90), (3,90), (397,90), (120,3) and (120,297).
                case GraphType.Hinged:
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }

                        m_editGraph.RemoveAllPoint();
                        RectangleF rectangleF = graphics.VisibleClipBounds;
                        PointF point = pt;


                        m_editGraph.AddPoint(point);
                        // 增加关键点
                        PointF ptLeft = new PointF(rectangleF.Left + 3, pt.Y);
                        m_editGraph.AddPoint(ptLeft);
                        PointF ptRight = new PointF(rectangleF.Right - 3, pt.Y);
                        m_editGraph.AddPoint(ptRight);
                        PointF ptTop = new PointF(pt.X, rectangleF.Top + 3);
                        m_editGraph.AddPoint(ptTop);
                        PointF ptBottom = new PointF(pt.X, rectangleF.Bottom - 3);
                        m_editGraph.AddPoint(ptBottom);

                        bFlag = true;

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                    }
                    break;
                // One press places the line's single point and completes it.
                case GraphType.Vertical:
                case GraphType.Vertical_Threshold: // 画垂直或水平线直接通过鼠标移动生成
                case GraphType.Horizontal_Threshold:
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }

                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                    }
                    break;
                // The first press creates the rectangle with one corner. A second press, after a
                // click that was released without moving, sets the opposite corner, lets
                // ConstructData derive its remaining data and completes it; a drag is normally
                // completed by the release instead.
                case GraphType.Rectangle:
                case GraphType.Rectangle_ZoomIn:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                    }
                    else
                    {
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            PointF ptTmp = m_editGraph.GraphInfo.Points[0];
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptTmp);
                        }
                        m_editGraph.AddPoint(pt);

                        // 辅助点加上
                        GraphRectangle gLS = (GraphRectangle)m_editGraph;
                        gLS.ConstructData();
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // The first press creates the segment with its start point and sets IsDrawing,
                // which AddGraph clears. A second press completes it with the end point held at
                // the start point's Y.
                case GraphType.LineSegment:
                case GraphType.LineSegment_ZoomIn:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;
                        // 设置绘制状态
                        ((GraphLineSegment)m_editGraph).IsDrawing = true;
                    }
                    else
                    {
                        PointF ptFirst = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptFirst);
                        }
                        PointF ptTmp = new PointF();
                        ptTmp.X = (float)pt.X;
                        ptTmp.Y = ptFirst.Y;
                        m_editGraph.AddPoint(ptTmp);

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Each press restarts the arrow from the pointer; the release that follows
                // completes it if the pointer moved.
                case GraphType.Arrow:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                        m_editGraph.AddPoint(pt);
                    }
                    else
                    {
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                    }
                    bFlag = true;
                    break;
                case GraphType.Null:
                case GraphType.MovePoint:
                case GraphType.MoveEdge:
                case GraphType.MoveObject:
                case GraphType.MoveText:

           
                    // Clones the selected shape before any edit so the release can tell whether
                    // its coordinates changed.
                    IGraph graphSelect = GetGraphSelected();
                    if (graphSelect != null)
                    {
                        m_MoveGraphWhenMouseDown = graphSelect.Clone();
                    }
                    // May change nType, or clear the selection and set graphSelect to null, in
                    // which case the same press goes on to search for another shape to select.
                    SetGraphType(graphics, ref bFlag ,ref pt ,ref graphSelect);
   
                    if (graphSelect == null)
                    {
                        // Tries shapes near a label, vertex or edge first, then shapes containing
                        // the pointer, and selects the first hit.
                        IGraph graph = SearchGraphNear(pt);
                        if (graph == null)
                        {
                            graph = SearchGraphIn(pt);
                        }

                        if (graph != null)
                        {
                            SetGraphSelected(graph);
                            bFlag = true;
                        }
                    }
                    else
                    {
                        // 方便第二次编辑的时候找到预选图的位置。
                        m_ptMouseDownGraph.X = pt.X - (int)graphSelect.GraphInfo.Points[0].X;
                        m_ptMouseDownGraph.Y = pt.Y - (int)graphSelect.GraphInfo.Points[0].Y;
                    }
                    break;
                default:
                    break;
            }

            m_ptButtonDownPre.X = pt.X;
            m_ptButtonDownPre.Y = pt.Y;

            m_ptMouseMovePre.X = pt.X;
            m_ptMouseMovePre.Y = pt.Y;

            return bFlag;
        }

        /// <summary>
        /// Picks the edit mode from the zone the press hit on the selected shape, in this order:
        /// polygon or lasso scale handle, label, vertex (not for lassos), inside, edge that accepts
        /// points, other edges. On an insertable edge a vertex is inserted and the mode goes
        /// straight to MovePoint, so the same drag moves the new vertex. A miss clears the
        /// selection and nulls graphSelect for the caller.
        /// </summary>
        private void SetGraphType(Graphics graphics, ref bool bFlag,ref Point pt,ref IGraph graphSelect)
        {
            if (graphSelect != null)
            {
                if (IsPolygonOrLassoTool(graphSelect) && ((GraphObject)graphSelect).SelectChangeAreaIndex(pt))
                {
                    nType = GraphType.Graph_Scale;
                }
                else if (graphSelect.IsNearText(pt, nMinDistance))
                {
                    nType = GraphType.MoveText;
                }
                else if (!IsLassoTool(graphSelect) && graphSelect.IsNearPoint(pt, nMinDistance))
                {
                    nType = GraphType.MovePoint;
                }
                else if (graphSelect.IsPointInGraph(pt))
                {
                    nType = GraphType.MoveObject;
                }
                else if (!IsLassoTool(graphSelect) && graphSelect.IsNearEdge(pt, nMinDistance) && graphSelect.IsCanAdd())
                {
                    nType = GraphType.AddPoint;
                    graphSelect.AddPointNear(pt, graphSelect.IndexNearPoint);

                    nType = GraphType.MovePoint;
                    Cursor = Cursors.Cross;
                    bFlag = true;
                }
                else if (graphSelect.IsNearEdge(pt, nMinDistance) && !graphSelect.IsCanAdd())
                {
                    // Edges that take no new points: a line segment moves whole and Vertical,
                    // Quadrant and Rectangle move the edge. For other types nType stays as it was,
                    // with the selection kept.
                    if (graphSelect.GetType() == typeof(GraphLineSegment))
                    {
                        nType = GraphType.MoveObject;
                    }
                    else if (graphSelect.GetType() == typeof(GraphVertical))
                    {
                        nType = GraphType.MoveEdge;
                    }
                    else if (graphSelect.GetType() == typeof(GraphQuadrant))
                    {
                        nType = GraphType.MoveEdge;
                    }
                    else if (graphSelect.GetType() == typeof(GraphRectangle))
                    {
                        nType = GraphType.MoveEdge;
                    }
                }
                else
                {
                    SetGraphSelected(null);
                    bFlag = true;
                    graphSelect = null;
                }
               
            }
        }

        
        /// <summary>
        /// 鼠标左键抬起
        /// </summary>
        /// <param name="pt"></param>
        protected bool OnLeftButtonUp(Graphics graphics, MouseEventArgs e)
        {
            // The release position is stored first, so MoveText can compare it with the press
            // position. Drag-drawn shapes are completed here when the pointer moved since the
            // press; edits in the move modes return to Null and notify only on a real change.
            bool bFlag = false;

            Point pt = e.Location;
            m_ptButtonUpPre.X = pt.X;
            m_ptButtonUpPre.Y = pt.Y;

            switch (nType)
            {
                // Completes the lasso when it has at least three points and the release is away
                // from the press. Otherwise the drawing is dropped, nType returns to Null and
                // UserGraphCancel is sent.
                case GraphType.LassoTool:
                    // 避免图框一直被拉长、放大
                    if (m_editGraph != null && m_ptButtonDownPre!= pt &&  m_editGraph.GraphInfo.Points.Count >=3 )
                    {
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    else
                    {
                        // 按住左键移动时，采集到的点太少，不再做类型改变
                        nType = GraphType.Null;
                        // 画图过程中取消
                        Notify((int)GraphNotify.UserGraphCancel);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Polygons are built by presses only, so the release does nothing.
                case GraphType.Polygon:

                    break;
                // A release away from the press completes the rectangle with the release as the
                // opposite corner. A release on the press spot leaves it open, so the next press
                // completes it.
                case GraphType.Rectangle:
                    if (m_editGraph != null && m_ptButtonDownPre != pt)
                    {
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            PointF pt1 = m_editGraph.GraphInfo.Points[0];
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(pt1);
                        }
                        m_editGraph.AddPoint(pt);

                        // 辅助点加上
                        GraphRectangle gLS = (GraphRectangle)m_editGraph;
                        gLS.ConstructData();
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        Notify((int)GraphNotify.UserGraphEnd);
                        nType = GraphType.Null;
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Completes the zoom rectangle the same way but leaves nType unchanged, so the
                // zoom tool stays armed for another drag.
                case GraphType.Rectangle_ZoomIn:
                    if (m_editGraph != null && m_ptButtonDownPre != pt)
                    {
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            PointF pt1 = m_editGraph.GraphInfo.Points[0];
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(pt1);
                        }
                        m_editGraph.AddPoint(pt);

                        // 辅助点加上
                        GraphRectangle gLS = (GraphRectangle)m_editGraph;
                        gLS.ConstructData();
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // A release away from the press completes the segment, horizontal at the start
                // point's Y.
                case GraphType.LineSegment:
                    if (m_editGraph != null && m_ptButtonDownPre != pt)
                    {
                        PointF ptFirst = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptFirst);
                        }
                        PointF ptTmp = new PointF();
                        ptTmp.X = (float)pt.X;
                        ptTmp.Y = ptFirst.Y;
                        m_editGraph.AddPoint(ptTmp);
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Same completion as the line segment, but nType stays on the zoom tool so another
                // drag can follow.
                case GraphType.LineSegment_ZoomIn:
                    if (m_editGraph != null && m_ptButtonDownPre != pt)
                    {
                        PointF ptFirst = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptFirst);
                        }
                        PointF ptTmp = new PointF();
                        ptTmp.X = (float)pt.X;
                        ptTmp.Y = ptFirst.Y;
                        m_editGraph.AddPoint(ptTmp);
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // A release away from the press completes the arrow; a release on the press spot
                // drops it. nType is left unchanged in both cases, so the arrow tool stays active.
                case GraphType.Arrow:
                    if (m_editGraph != null && m_ptButtonDownPre != pt)
                    {
                        PointF pt1 = m_editGraph.GraphInfo.Points[0];
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt1);
                        m_editGraph.AddPoint(pt);

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    else
                    {
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Returns to Null and sends GraphModified from the shape only when its coordinates
                // differ from the clone taken on the press, recomputing the interpolation first; a
                // click without movement sends nothing.
                case GraphType.MoveEdge:
                case GraphType.MoveObject:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null 
                            && m_MoveGraphWhenMouseDown != null
                            && !m_MoveGraphWhenMouseDown.CoordinateIsEqual(graph_select))
                        {
                            m_editGraph = graph_select;
                            graph_select.CalcInterpolationPoint();
                            graph_select.Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                    }
                    break;
                // Handled like a move: interpolation is recomputed and GraphModified sent only
                // when the coordinates differ from the clone taken on the press.
                case GraphType.MovePoint:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null
                            && m_MoveGraphWhenMouseDown != null
                            && !m_MoveGraphWhenMouseDown.CoordinateIsEqual(graph_select))
                        {
                            m_editGraph = graph_select;
                            graph_select.CalcInterpolationPoint();
                            graph_select.Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                    }
                    break;
                // Sends GraphModified with MoveText as parameter only when the release is away
                // from the press, without recomputing the interpolation, since only the label
                // moved.
                case GraphType.MoveText:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null && m_ptButtonDownPre != m_ptButtonUpPre)
                        {
                            m_editGraph = graph_select;
                            graph_select.Notify((int)GraphNotify.GraphModified, GraphType.MoveText);
                            m_editGraph = null;
                        }
                    }
                    break;
                
                // Disarms the scale handle, recomputes the interpolation and sends GraphModified
                // from this class instead of from the shape. Without a selection it only returns
                // to Null.
                case GraphType.Graph_Scale:
                    {
                        if (m_selectedGraph != null)
                        {
                            m_editGraph = m_selectedGraph;

                            ((GraphObject)m_selectedGraph).SelectedChangeAreaIndex = -1;
                            m_selectedGraph.CalcInterpolationPoint();
                            nType = GraphType.Null;
                            Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                        else
                        {
                            nType = GraphType.Null;
                        }
                    }
                    break;
                default:
                    break;
            }
            return bFlag;
        }

        /// <summary>
        /// 鼠标右键按下，作用单位
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        /// 
        protected bool OnRightButtonDown(Graphics graphics, MouseEventArgs e)
        {
            // The right button completes most drawing tools the way a left press does, cancels an
            // armed polygon or lasso that has not been started, ends the move modes, and in Null
            // mode deletes the vertex under the pointer. Positions are stored afterwards, as for
            // the left button.
            bool bFlag = false;

            Point pt = e.Location;
            switch (nType)
            {
                case GraphType.Polygon:
                case GraphType.LassoTool:
                    // With two points a right press adds the pointer as a third. With three it
                    // completes the shape if it is away from the last press and points can still
                    // be added. With more than three it drops a trailing duplicate of the point
                    // before it, or checks IsCanAdd, then completes.
                    if (m_editGraph != null)
                    {
                        if (m_editGraph.GraphInfo.Points.Count == 2)
                        {
                            if (pt != m_ptButtonDownPre)    // 快速点击两次不加入新点
                            {
                                m_editGraph.AddPoint(pt);
                            }
                        }
                        else if (m_editGraph.GraphInfo.Points.Count == 3)
                        {
                            if (pt != m_ptButtonDownPre && m_editGraph.IsCanAdd())
                            {
                                AddGraph(m_editGraph);
                                m_TimeStamp.Modify();
                                nType = GraphType.Null;
                                Notify((int)GraphNotify.UserGraphEnd);
                                m_editGraph = null;
                            }
                        }
                        else if (m_editGraph.GraphInfo.Points.Count > 3)
                        {
                            // 同一点，只用删除一点即可
                            bool bAdd = false;
                            if (pt == m_editGraph.GraphInfo.Points[m_editGraph.GraphInfo.Points.Count - 2])
                            {
                                m_editGraph.DeletePoint(m_editGraph.GraphInfo.Points.Count - 1);
                                bAdd = true;
                            }
                            else if (m_editGraph.IsCanAdd()) // 相似坐标点错了
                            {
                                bAdd = true;
                            }

                            if (bAdd)
                            {
                                AddGraph(m_editGraph);
                                m_TimeStamp.Modify();
                                nType = GraphType.Null;
                                Notify((int)GraphNotify.UserGraphEnd);
                                m_editGraph = null;
                            }
                        }

                        bFlag = true;
                    }
                    else
                    {
                        // 为便于切换tab页面，在鼠标右键按下是，为不做任何绘图动作时，切换类型为null
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphCancel);
                    }
                    break;
                // As with the left button, one press places the quadrant's single point and
                // completes it.
                case GraphType.Quadrant:
                case GraphType.Quadrant_Threshold_Or:
                case GraphType.Quadrant_Threshold_And:
                case GraphType.Quadrant_Threshold_AAndM:
                case GraphType.Quadrant_Threshold_AOrM:
                case GraphType.Quadrant_Threshold_MAndA:
                case GraphType.Quadrant_Threshold_MOrA:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                    }

                    m_editGraph.RemoveAllPoint();
                    m_editGraph.AddPoint(pt);
                    bFlag = true;

                    AddGraph(m_editGraph);
                    m_TimeStamp.Modify();
                    nType = GraphType.Null;
                    Notify((int)GraphNotify.UserGraphEnd);
                    m_editGraph = null;
                    break;
                // Builds the same five hinged points as a left press, 3 pixels inside the visible
                // clip, and completes the shape.
                case GraphType.Hinged:
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }

                        m_editGraph.RemoveAllPoint();
                        RectangleF rectangleF = graphics.VisibleClipBounds;
                        PointF point = pt;
                        m_editGraph.AddPoint(point);
                        // 增加关键点
                        PointF ptLeft = new PointF(rectangleF.Left+3, pt.Y);
                        m_editGraph.AddPoint(ptLeft);
                        PointF ptRight = new PointF(rectangleF.Right - 3, pt.Y);
                        m_editGraph.AddPoint(ptRight);
                        PointF ptTop = new PointF(pt.X, rectangleF.Top + 3);
                        m_editGraph.AddPoint(ptTop);
                        PointF ptBottom = new PointF(pt.X, rectangleF.Bottom - 3);
                        m_editGraph.AddPoint(ptBottom);

                        bFlag = true;

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                    }
                    break;
                // One right press places the line's single point and completes it.
                case GraphType.Vertical:
                case GraphType.Vertical_Threshold:
                case GraphType.Horizontal_Threshold:
                    {
                        if (m_editGraph == null)
                        {
                            CreateEditGraph();
                        }

                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt);
                        bFlag = true;

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                    }
                    break;
                // Completes a rectangle in progress with the pointer as the opposite corner;
                // without one, nothing happens.
                case GraphType.Rectangle:
                case GraphType.Rectangle_ZoomIn:
                    if (m_editGraph != null)
                    {
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            PointF pt1 = m_editGraph.GraphInfo.Points[0];
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(pt1);
                        }
                        m_editGraph.AddPoint(pt);

                        // 辅助点加上
                        GraphRectangle gLS = (GraphRectangle)m_editGraph;
                        gLS.ConstructData();
                        
                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // Completes a segment in progress, horizontal at the start point's Y; the zoom
                // variant also returns to Null here, unlike on a left release.
                case GraphType.LineSegment:
                case GraphType.LineSegment_ZoomIn:
                    if (m_editGraph != null)
                    {
                        PointF ptFirst = m_editGraph.GraphInfo.Points[0];
                        if (m_editGraph.GraphInfo.Points.Count >= 2)
                        {
                            
                            m_editGraph.RemoveAllPoint();
                            m_editGraph.AddPoint(ptFirst);
                        }
                        PointF ptTmp = new PointF();
                        ptTmp.X = (float)pt.X;
                        ptTmp.Y = ptFirst.Y;
                        m_editGraph.AddPoint(ptTmp);

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        nType = GraphType.Null;
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                // A right press starts a new arrow at the pointer; the right release completes it.
                case GraphType.Arrow:
                    if (m_editGraph == null)
                    {
                        CreateEditGraph();
                    }
                    m_editGraph.RemoveAllPoint();
                    m_editGraph.AddPoint(pt);
                    bFlag = true;
                    break;
                // Returns to Null and sends GraphModified when the press is away from the last
                // left press; no clone comparison is made here.
                case GraphType.MoveEdge:
                case GraphType.MoveObject:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null && m_ptButtonDownPre != pt)
                        {
                            m_editGraph = graph_select;
                            graph_select.CalcInterpolationPoint();
                            graph_select.Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                    }
                    break;
                // Returns to Null and always sends GraphModified for a selected shape, whether or
                // not the vertex moved.
                case GraphType.MovePoint:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null)
                        {
                            m_editGraph = graph_select;
                            graph_select.CalcInterpolationPoint();
                            graph_select.Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                    }
                    break;
                // Sends the label notice only when the press is away from the last press position.
                case GraphType.MoveText:
                    {
                        nType = GraphType.Null;
                        bFlag = true;

                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null && m_ptButtonDownPre != pt)
                        {
                            m_editGraph = graph_select;
                            graph_select.Notify((int)GraphNotify.GraphModified, GraphType.MoveText);
                            m_editGraph = null;
                        }
                    }
                    break;
                
                // Ends a resize exactly as a left release would.
                case GraphType.Graph_Scale:
                    {
                        if (m_selectedGraph != null)
                        {
                            m_editGraph = m_selectedGraph;

                            ((GraphObject)m_selectedGraph).SelectedChangeAreaIndex = -1;
                            m_selectedGraph.CalcInterpolationPoint();
                            nType = GraphType.Null;
                            Notify((int)GraphNotify.GraphModified);
                            m_editGraph = null;
                        }
                        else
                        {
                            nType = GraphType.Null;
                        }
                    }
                    break;
                // A right press on a vertex of the selected shape deletes that vertex, but only
                // when the shape allows deletion and that vertex may be removed, and then sends
                // GraphModified from the shape.
                case GraphType.Null:
                    {
                        GraphObject graph_select = (GraphObject)GetGraphSelected();
                        if (graph_select != null)
                        {
                            if (graph_select.IsNearPoint(pt, nMinDistance)) // 点附近
                            {
                                if (graph_select.IsCanDelete())
                                {
                                    if (graph_select.IsPointCanDelete(graph_select.IndexNearPoint))
                                    {
                                        graph_select.DelPointNear(graph_select.IndexNearPoint);
                                        bFlag = true;
                                        m_editGraph = graph_select;
                                        graph_select.Notify((int)GraphNotify.GraphModified);
                                        m_editGraph = null;
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            m_ptButtonDownPre.X = pt.X;
            m_ptButtonDownPre.Y = pt.Y;

            m_ptMouseMovePre.X = pt.X;
            m_ptMouseMovePre.Y = pt.Y;

            return bFlag;
        }
        /// <summary>
        /// 鼠标右键抬起，作用坐标线、抽线/面
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        /// 
        protected bool OnRightButtonUp(Graphics graphics, MouseEventArgs e)
        {
            // Only the arrow tool reacts: a shape in progress is completed from its start point to
            // the release position, and otherwise the state is just cleared.
            bool bFlag = false;

            Point pt = e.Location;
            m_ptButtonUpPre.X = pt.X;
            m_ptButtonUpPre.Y = pt.Y;

            switch (nType)
            {
                case GraphType.Arrow:
                    if (m_editGraph != null)
                    {
                        PointF pt1 = m_editGraph.GraphInfo.Points[0];
                        m_editGraph.RemoveAllPoint();
                        m_editGraph.AddPoint(pt1);
                        m_editGraph.AddPoint(pt);

                        AddGraph(m_editGraph);
                        m_TimeStamp.Modify();
                        Notify((int)GraphNotify.UserGraphEnd);
                        m_editGraph = null;
                        bFlag = true;
                    }
                    else
                    {
                        m_editGraph = null;
                        bFlag = true;
                    }
                    break;
                default:
                    break;
            }
            return bFlag;
        }

        // 点中间滚轮画图(中间按下动作)
        protected bool OnMiddleButtonDown(Graphics graphics, MouseEventArgs e)
        {
            // No mode acts on the middle button; the press position is still stored for the next
            // comparison, and false is always returned.
            bool bFlag = false;

            Point pt = e.Location;
            switch (nType)
            {
                case GraphType.Null:
                    break;
                case GraphType.Rectangle:
                    break;
                case GraphType.Polygon:
                    break;
                case GraphType.Quadrant:
                    break;
                case GraphType.LineSegment:
                    break;
                case GraphType.LassoTool:
                    break;
                case GraphType.Vertical:
                    break;
                case GraphType.MovePoint:
                    break;
                case GraphType.MoveEdge:
                    break;
                case GraphType.MoveObject:
                    break;
                case GraphType.MoveText:
                    break;
                case GraphType.AddPoint:
                    break;
                case GraphType.Rectangle_ZoomIn:
                    break;
                case GraphType.LineSegment_ZoomIn:
                    break;
                case GraphType.Graph_Scale:
                    break;
                case GraphType.Hinged:
                    break;
                case GraphType.Vertical_Threshold:
                    break;
                case GraphType.Horizontal_Threshold:
                    break;
                case GraphType.Quadrant_Threshold_Or:
                    break;
                case GraphType.Quadrant_Threshold_And:
                    break;
                case GraphType.Quadrant_Threshold_AAndM:
                    break;
                case GraphType.Quadrant_Threshold_AOrM:
                    break;
                case GraphType.Quadrant_Threshold_MAndA:
                    break;
                case GraphType.Quadrant_Threshold_MOrA:
                    break;
                case GraphType.Arrow:
                    break;
            }

            m_ptButtonDownPre.X = pt.X;
            m_ptButtonDownPre.Y = pt.Y;

            m_ptMouseMovePre.X = pt.X;
            m_ptMouseMovePre.Y = pt.Y;

            return bFlag;
        }
        //点中间滚轮画图released(中间抬起)
        protected bool OnMiddleButtonUp(Graphics graphics, MouseEventArgs e)
        {
            // Stores the release position only and always returns false.
            bool bFlag = false;

            Point pt = e.Location;
            m_ptButtonUpPre.X = pt.X;
            m_ptButtonUpPre.Y = pt.Y;

            switch (nType)
            {
                case GraphType.Null:
                    break;
                case GraphType.Rectangle:
                    break;
                case GraphType.Polygon:
                    break;
                case GraphType.Quadrant:
                    break;
                case GraphType.LineSegment:
                    break;
                case GraphType.LassoTool:
                    break;
                case GraphType.Vertical:
                    break;
                case GraphType.MovePoint:
                    break;
                case GraphType.MoveEdge:
                    break;
                case GraphType.MoveObject:
                    break;
                case GraphType.MoveText:
                    break;
                case GraphType.AddPoint:
                    break;
                case GraphType.Rectangle_ZoomIn:
                    break;
                case GraphType.LineSegment_ZoomIn:
                    break;
                case GraphType.Graph_Scale:
                    break;
                case GraphType.Hinged:
                    break;
                case GraphType.Vertical_Threshold:
                    break;
                case GraphType.Horizontal_Threshold:
                    break;
                case GraphType.Quadrant_Threshold_Or:
                    break;
                case GraphType.Quadrant_Threshold_And:
                    break;
                case GraphType.Quadrant_Threshold_AAndM:
                    break;
                case GraphType.Quadrant_Threshold_AOrM:
                    break;
                case GraphType.Quadrant_Threshold_MAndA:
                    break;
                case GraphType.Quadrant_Threshold_MOrA:
                    break;
                case GraphType.Arrow:
                    break;
            }
            return bFlag;
        }

        /// <summary>
        /// 后置操作
        /// </summary>
        /// <param name="graph"></param>
        public void RemoveGraph(IGraph graph)
        {

            // Monitor.Enter with a ref flag releases the lock only if it was taken. The shape is
            // detached, so its notices stop reaching this class, and the selection is cleared
            // whichever shape was selected. A null argument changes nothing.
            bool bLock = false;
            try
            {
                Monitor.Enter(m_ObjSync, ref bLock);
                if (graph != null)
                {
                    graph.Detach(this);
                    m_GraphList.Remove(graph);
                    this.m_selectedGraph = null;
                    m_TimeStamp.Modify();
                }
            }
            finally
            {
                if (bLock)
                {
                    Monitor.Exit(m_ObjSync);
                }
            }
        }

        /// <summary>
        /// 后置操作
        /// </summary>
        /// <param name="graph"></param>
        public void AddGraph(IGraph graph)
        {

            // Recomputes interpolation before adding the shape, clears the selection, attaches
            // this class to the shape's notices, ends the drawing state of a line segment, and
            // modifies the stamp, all under the list lock. A null argument is ignored.
            bool bLock = false;
            try
            {
                Monitor.Enter(m_ObjSync, ref bLock);
                if (graph != null)
                {
                    graph.CalcInterpolationPoint();
                    m_GraphList.Add(graph);
                    SetGraphSelected(null);
                    graph.Attach(this);

                    // 添加之后，结束线段的绘制状态
                    GraphLineSegment lineSeg = graph as GraphLineSegment;
                    if (lineSeg != null)
                    {
                        lineSeg.IsDrawing = false;
                    }
                    
                    m_TimeStamp.Modify();
                }
            }
            finally
            {
                if (bLock)
                {
                    Monitor.Exit(m_ObjSync);
                }
            }

        }

        #endregion

        #region IObserver Members

        /// <summary>
        /// Passes a shape's notice on to this class's observers unchanged. The sender is not
        /// forwarded, which is why callers set m_editGraph before calling a shape's Notify:
        /// observers can then find the shape through EditGraph.
        /// </summary>
        public void Update(object subject, int nMsgNotify, object parameter)
        {
            Notify(nMsgNotify, parameter);
            
        }

 
        /// <summary>
        /// Selected shapes are always shown; the rest are shown in static mode and hidden in
        /// dynamic mode until a hover reveals them.
        /// </summary>
        public void UpdateGraphVisibleMode()
        {
            bool bVisibleTmp = true;
            if (VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
            {
                bVisibleTmp = false;
            }

            for (int i = 0; i < GraphList.Count; i++)
            {
                if (GraphList[i].Select)
                {
                    GraphList[i].Visible = true;
                }
                else
                {
                    GraphList[i].Visible = bVisibleTmp;
                }
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a new instance whose shapes are clones sharing each original's GraphRef, each
        /// added through AddGraph, so it is interpolated again and attached to the new instance.
        /// Selection and any shape in progress are not copied, while the mode, being static, is
        /// shared anyway.
        /// </summary>
        public object Clone()
        {
            GraphInteract graphInteractTmp = new GraphInteract();
            for (int i = 0; i < this.m_GraphList.Count; i++)
            {
                IGraph graphTmp = m_GraphList[i].Clone();
                graphTmp.GraphRef = m_GraphList[i].GraphRef;// 同一的引用
                graphInteractTmp.AddGraph(graphTmp);
            }

            return graphInteractTmp;
        }

        #endregion

        /// <summary>
        /// 取消当前正在画的类型。只要画的鼠标未抬起(MouseDown)，都需要处理 10/17/2012
        /// </summary>
        public bool CancelGraphDrawingWithOutStatusChange(Graphics graphics)
        {
            // Runs the normal cancel and then restores the previous nType, so only the shape in
            // progress is dropped and the tool stays armed; returns true only when a shape in
            // progress was discarded.
            bool bFlag = false;

            GraphType typeTmp = nType;
            if (CancelGraphDrawing(graphics))
            {
                bFlag = true;// 执行取消画图动作.
            }

            nType = typeTmp;

            return bFlag;

        }

        /// <summary>
        /// 取消当前正在画的类型。只要画的鼠标未抬起(MouseDown)，都需要处理 10/17/2012
        /// </summary>
        public bool CancelGraphDrawing(Graphics graphics)
        {
            // With a selection, only a shape in progress is dropped. Without one, a shape in
            // progress is dropped and true returned, or an armed tool with nothing started is
            // reset to Null and false returned. No notification is sent in any case.
            if (this.GetGraphSelected() != null)
            {
                if (this.m_editGraph != null)
                {
                    nType = GraphType.Null;
                    this.m_editGraph = null;
                    return true;
                }
            }
            else // 无图形
            {
                if (this.IsGraphDrawing())
                {
                    nType = GraphType.Null;
                    this.m_editGraph = null;

                    return true;
                }
                if (this.IsPrepareGraphDrawing())
                {
                    nType = GraphType.Null;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 设置被选择的图，目前同时只能选择一个。
        /// </summary>
        /// <param name="graph"></param>
        public void SetGraphSelected(IGraph graph)
        {
            // Assigning the current shape again does nothing. Otherwise the old shape's Select
            // flag is cleared and the new shape's set, so at most one shape is flagged; null
            // clears the selection.
            if (m_selectedGraph == graph)
            {
                return;
            }

            // 非Null的赋值
            if (m_selectedGraph != null)
            {
                m_selectedGraph.Select = false;
            }

            m_selectedGraph = graph;

            if (m_selectedGraph != null)
            {
                m_selectedGraph.Select = true;
            }
        }

        /// <summary>
        /// Creates the shape in progress for the current nType through the factory and clears the
        /// selection, so drag branches that move a selected shape leave the new drawing alone.
        /// </summary>
        private void CreateEditGraph()
        {
            {
                m_editGraph = (GraphObject)GraphFactory.CreateInstance(nType);
                SetGraphSelected(null);
            }
        }

        /// <summary>
        /// Calls DrawView on every shape in list order while holding the list lock.
        /// </summary>
        public void DrawView(Graphics graphics)
        {

            bool bLock = false;
            try
            {

                Monitor.Enter(m_ObjSync, ref bLock);
                for (int i = 0; i < this.GraphList.Count; i++)
                {


                    GraphList[i].DrawView(graphics);
                }

            }
            finally
            {
                if (bLock)
                {
                    Monitor.Exit(m_ObjSync);
                }
            }
        }

        /// <summary>
        /// Returns the first shape whose GraphRef is the same reference as the argument, or null
        /// when none matches, searching under the list lock.
        /// </summary>
        public IGraph FindGraphByGraphRef(IGraph graphRef)
        {
            IGraph graphResult = null;
            bool bLock = false;
            try
            {
                Monitor.Enter(m_ObjSync, ref bLock);

                for (int i = 0; i < this.GraphList.Count; i++)
                {
                    if (this.GraphList[i].GraphRef == graphRef)
                    {
                        graphResult = this.GraphList[i];
                        break;
                    }
                }
            }
            finally
            {
                if (bLock)
                {
                    Monitor.Exit(m_ObjSync);
                }
            }

            return graphResult;
        }

        // 是否处于绘制状态
        public bool IsGraphDrawing()
        {
            // True while a shape is in progress, whichever mode is active.
            if (m_editGraph != null)
            {
                return true;
            }

            return false;
        }

        // 是否处于准备绘制状态
        public bool IsPrepareGraphDrawing()
        {
            // True only when a drawing tool is armed but no shape has been started; Null, the move
            // modes and the scale mode always give false.
            if (nType == GraphType.LassoTool
                || nType == GraphType.Polygon
                || nType == GraphType.Quadrant
                || nType == GraphType.Quadrant_Threshold_And
                || nType == GraphType.Quadrant_Threshold_Or
                || nType == GraphType.Quadrant_Threshold_AAndM
                || nType == GraphType.Quadrant_Threshold_AOrM
                || nType == GraphType.Quadrant_Threshold_MAndA
                || nType == GraphType.Quadrant_Threshold_MOrA
                || nType == GraphType.Hinged
                || nType == GraphType.Vertical
                || nType == GraphType.Vertical_Threshold
                || nType == GraphType.Horizontal_Threshold
                || nType == GraphType.Rectangle
                || nType == GraphType.LineSegment
                || nType == GraphType.Rectangle_ZoomIn
                || nType == GraphType.LineSegment_ZoomIn
                || nType == GraphType.Arrow
                || nType == GraphType.AutoPolygon
                || nType == GraphType.AutoLineSegment)
            {
                if (this.m_editGraph == null)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsPolygonOrLassoTool(IGraph graph)
        {
            // Uses is checks, so subclasses of the lasso and polygon count too, unlike the exact
            // GetType comparisons used elsewhere.
            return (graph is GraphLassoTool) || (graph is GraphPolygon);
        }

        private bool IsLassoTool(IGraph graph)
        {
            // Uses an is check, so any subclass of the lasso also counts as a lasso.
            return (graph is GraphLassoTool);
        }
    }
}
