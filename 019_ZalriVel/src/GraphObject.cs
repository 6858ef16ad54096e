/*
 * Keeps a shape as a list of points in its GraphInfo. The first entries are the real vertices and
 * the last PointCountInterpolation entries are a generated tail, and every geometry routine below
 * respects that split. Drawing runs from Draw through DrawSelect, DrawGraph and DrawText, which
 * places the first label either automatically above the shape or from a user-chosen rectangle
 * clamped into view. Mouse handling works in two steps: a hit test (IsNearPoint, IsNearEdge,
 * IsNearText, SelectChangeAreaIndex) stores an index in a field, and a later edit call
 * (DelPointNear, AddPointNear, MovePointNear, MoveText, ChangeGraphArea) uses it. Edits mark the
 * time stamp so callers comparing stamps can tell the shape changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DORLAFEN_Patterns.Observer;
using DORLAFEN_Patterns.TimeStamp;

namespace ZalriVel
{
    /// <summary>
    /// State is split in two: m_GraphInfo holds the persistent data (points, label infos, icon,
    /// type), and private fields hold view-only state such as selection, visibility, hit-test
    /// indices and the resize snapshot.
    /// </summary>
    internal class GraphObject : Subject, IGraph, ITimeStamp
    {

        /// <summary>
        /// Reports whichever of the object's own stamp and the GraphInfo stamp compares greater, so
        /// a change recorded on either counts as a change of the shape. Because the getter returns
        /// one of the two objects, calling TimeStamp.Modify() marks whichever one is currently
        /// newer, which is not always m_TimeStamp.
        /// </summary>
        public TimeStamp TimeStamp
        {
            set
            {
                // Replaces the stamp object itself rather than marking it; later Modify calls act
                // on the new instance.
                this.m_TimeStamp = value;
            }
            get
            {
                // If the two stamps compare equal, the GraphInfo stamp is the one returned.
                if ( m_TimeStamp > m_GraphInfo.TimeStamp )
                {
                    return m_TimeStamp;
                }
                else
                {
                    return m_GraphInfo.TimeStamp;
                }
            }
        }

        #region 成员变量

        /// <summary>
        /// Persistent shape data. Every geometry method here reads and rewrites its Points list in
        /// place, and its GraphTextInfos are shared with m_GraphTexts by index.
        /// </summary>
        protected GraphInfo m_GraphInfo;

        /// <summary>
        /// Optional reference to another graph; setting a different reference marks the object's
        /// own stamp.
        /// </summary>
        private IGraph m_GraphRef = null;

        /// <summary>
        /// Selection flag read by the drawing code; DrawView and DrawGraphInRect clear it
        /// temporarily and restore it afterwards.
        /// </summary>
        private bool m_bSelected;

        /// <summary>
        /// When false, Draw skips all drawing; the hit tests do not check it.
        /// </summary>
        private bool m_bVisible = true;

        /// <summary>
        /// Index of the label found by the last IsNearText call, or -1 when that call missed.
        /// </summary>
        private int m_IdxNearText;

        /// <summary>
        /// Written by IsNearPoint (the hit vertex) and by IsNearEdge (the end vertex of the hit
        /// edge), and set to -1 after a miss; the index-taking edit methods treat -1 as no target.
        /// </summary>
        private int m_IdxNearPt;

        private int m_IdxNearEdge;

        /// <summary>
        /// Fixed spacing used by InterpolationNoOriginal; an edge is subdivided only if it is
        /// longer than this.
        /// </summary>
        private float fDisMin = 4;

        /// <summary>
        /// Object-level stamp, marked when GraphInfo, GraphRef or copied content change; the
        /// TimeStamp property combines it with the GraphInfo stamp.
        /// </summary>
        private TimeStamp m_TimeStamp;

        #endregion

        #region 对外接口

        /// <summary>
        /// Margin added on every side of the visible clip to form the outer bound passed to
        /// DrawGraph and GraphText.Draw. With an 800 by 600 clip at the origin, the outer bound
        /// becomes (-3000, -3000, 6800, 6600).
        /// </summary>
        private const int CONST_DRAW_BOUND_INFLATE = 3000;

        /// <summary>
        /// 构造函数
        /// </summary> 
        public GraphObject( )
        {
            // GraphInfo is created first because the first label is bound to its GraphTextInfos[0]
            // just below.
            m_GraphInfo = new GraphInfo( );
            m_GraphRef = null;
            m_bSelected = false;
            m_bVisible = true; 
            // Creates one drawable label per text info. m_GraphTexts must stay index-aligned with
            // GraphInfo.GraphTextInfos, since DrawText indexes both with the same i up to
            // GraphTextCount.
            m_GraphTexts = new GraphText[ 1 ];
            m_GraphTexts[ 0 ] = new GraphText( );
            m_GraphTexts[ 0 ].GraphTextInfo = m_GraphInfo.GraphTextInfos[ 0 ];
            m_TimeStamp = new TimeStamp( );
            IsNeedSyncModify = false;
        }

        public GraphInfo GraphInfo
        {
            get
            {
                return m_GraphInfo;
            }
            set
            {
                // Compares references, so assigning the same GraphInfo again does not mark the
                // stamp.
                if ( m_GraphInfo != value )
                {
                    m_GraphInfo = value;
                    for ( int i = 0 ; i < m_GraphTexts.Length ; i++ )
                    {
                        m_GraphTexts[ i ].GraphTextInfo = m_GraphInfo.GraphTextInfos[ i ];
                    }
                    m_TimeStamp.Modify( );
                }
            }
        }

        public IGraph GraphRef
        {
            get
            {
                return m_GraphRef;
            }
            set
            {
                if ( m_GraphRef != value )
                {
                    m_GraphRef = value;
                    m_TimeStamp.Modify( );
                }
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="graph"></param> 
        public virtual void DeepCopy( IGraph graph )
        {
            // The cast throws InvalidCastException when graph is an IGraph that does not derive
            // from GraphObject. Only the GraphInfo content and the label-position handler are
            // taken over; this object's selection, visibility, hit indices and resize snapshot
            // stay as they were.
            GraphObject go = (GraphObject)graph;
            this.m_GraphInfo.DeepCopy( go.GraphInfo );
            this.CalculateLinkGraphTextPositionEvent = graph.CalculateLinkGraphTextPositionEvent;
            m_TimeStamp.Modify( );
        }

        public virtual void ShallowCopy( IGraph graph )
        {
            // Same flow as DeepCopy but delegates to GraphInfo.ShallowCopy; the handler is copied
            // the same way.
            GraphObject go = (GraphObject)graph;
            this.m_GraphInfo.ShallowCopy( go.GraphInfo );
            this.CalculateLinkGraphTextPositionEvent = graph.CalculateLinkGraphTextPositionEvent;
            m_TimeStamp.Modify( );
        }

        public virtual void PointsCopy( IGraph graph )
        {
            // Delegates to GraphInfo.PointsCopy and, unlike the other copy methods, leaves the
            // label-position handler untouched.
            GraphObject go = (GraphObject)graph;
            this.m_GraphInfo.PointsCopy( go.GraphInfo );
            m_TimeStamp.Modify( );
        }

        /// <summary>
        /// 克隆
        /// </summary>
        public IGraph Clone( )
        {
            GraphObject newGraph;
            // The factory is keyed by the stored type, so the clone has the same concrete subclass
            // and DeepCopy's virtual overrides can copy subclass data. The cast assumes the
            // factory returns a GraphObject.
            newGraph = (GraphObject)GraphFactory.CreateInstance( m_GraphInfo.Type );
            newGraph.DeepCopy( this );
            return newGraph;
        }

        /// <summary>
        /// 可见性
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
            }
        }

        /// <summary>
        /// 激活与否
        /// </summary>
        public bool Select
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
            }
        }

        /// <summary>
        /// 距离鼠标最近点的索引
        /// </summary>
        public int IndexNearPoint
        {
            get
            {
                return m_IdxNearPt;
            }
            set
            {
                m_IdxNearPt = value;
            }
        }

        /// <summary>
        /// 距离鼠标最近边的索引
        /// </summary>
        public int IndexNearEdge
        {
            get
            {
                return m_IdxNearEdge;
            }
            set
            {
                m_IdxNearEdge = value;
            }
        }

        /// <summary>
        /// 距离鼠标最近文本的索引
        /// </summary>
        public int IndexNearText
        {
            get
            {
                return m_IdxNearText;
            }
            set
            {
                m_IdxNearText = value;
            }
        }
        public bool IsNeedSyncModify { get; set; }

        #region 绘制，更新绘制时使用
        /// <summary>
        /// 视口点击是否能选择，正常情况下返回IsPointInGraph，特殊情况从写该方法（比如，插值用真实点坐标）
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public virtual bool IsGraphVisible( Point pt )
        {
            // The base version delegates to the polygon test; derived types can override it when
            // click selection should use other coordinates.
            return IsPointInGraph( pt );
        }

        /// <summary>
        /// 定位图形的可见性
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public virtual bool IsPointInGraph( Point pt )
        {
            // Only the real vertices form the polygon, and the generated tail is ignored; with
            // fewer than three there is no area and the test fails. Example: with vertices (0,0),
            // (10,0), (0,10), a click at (2,2) lies inside the path region and gives true, while
            // (8,8) is outside.
            int nRealCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;

            if ( nRealCount < 3 )
            {
                return false;
            }
            PointF[] pts = new PointF[ nRealCount ];
            for ( int i = 0; i < nRealCount; ++i )
            {
                pts[ i ] = m_GraphInfo.Points[ i ];
            }
            using ( GraphicsPath path = new GraphicsPath( ) )
            {
                path.AddPolygon( pts );
                using ( Region rgn = new Region( path ) )
                {
                    if ( rgn.IsVisible( pt ) )
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// The part index is ignored; every part is tested as the whole polygon.
        /// </summary>
        public virtual bool IsPointInGraph( Point pt , int indexPart )
        {
            return IsPointInGraph( pt );
        }

        /// <summary>
        /// 删除一个点
        /// </summary>
        /// <param name="idx"></param>
        public virtual bool DelPointNear( int idx )
        {
            // An index of -1 is the miss value left by the hit tests; it makes the call a no-op
            // that returns false. Any other index outside the list makes List.RemoveAt throw.
            // Interpolation is recomputed after the removal so it sees the new vertex list, and
            // only then is the stamp marked.
            if ( idx != -1 )
            {
                m_GraphInfo.Points.RemoveAt( idx );
                this.CalcInterpolationPoint( );
                this.TimeStamp.Modify( ); // 用于图层的缓存
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 增加一个点
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="idx"></param>
        public virtual bool AddPointNear( Point pt , int idx )
        {
            if ( idx != -1 )
            {
                // List.Insert accepts idx equal to Count (an append) and shifts later points up.
                // The index from IsNearEdge is the end vertex of the hit edge, so inserting there
                // places the new point between that edge's two ends. The integer Point converts
                // implicitly to PointF.
                m_GraphInfo.Points.Insert( idx , pt );
                this.CalcInterpolationPoint( );
                this.TimeStamp.Modify( ); // 用于图层的缓存
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 增加一个点
        /// </summary>
        /// <param name="pt"></param> 
        public virtual bool AddPoint( PointF pt )
        {
            // Appends after everything in the list, including any generated tail. It neither
            // recomputes interpolation nor changes PointCountInterpolation.
            m_GraphInfo.Points.Add( pt );
            this.TimeStamp.Modify( ); // 用于图层的缓存
            return true;
        }


        /// <summary>
        /// 删除一个点
        /// </summary>
        /// <param name="idx"></param>
        public virtual bool DeletePoint( int idx )
        {
            // Any index outside 0..Count-1 returns false instead of throwing; unlike DelPointNear,
            // interpolation is not recomputed.
            if ( idx < 0 || idx > m_GraphInfo.Points.Count - 1 )
            {
                return false;
            }
            m_GraphInfo.Points.RemoveAt( idx );
            this.TimeStamp.Modify( ); // 用于图层的缓存
            return true;
        }

        /// <summary>
        /// 绘制Graph，可以在这个基础上修改，以将来在属性类型中写绘制代码
        /// </summary>
        /// <param name="graphics"></param> 
        /// <returns></returns>
        public virtual void Draw( Graphics graphics ,
            int clip_X = -1 , int clipY = -1 , int clip_W = -1 , int clip_H = -1 )
        {
            // Hidden shapes draw nothing. Markers are painted first, then the shape body, then
            // labels, so labels end up on top.
            if ( Visible )
            {
                // All four clip arguments left at -1 select the graphics' visible clip as the
                // repaint area.
                RectangleF invalidBound = new RectangleF( clip_X , clipY , clip_W , clip_H );
                if ( IsValidBound( invalidBound ) == false )
                {
                    invalidBound = graphics.VisibleClipBounds;
                }
                // The outer bound is always derived from the visible clip, never from the passed
                // clip rectangle.
                RectangleF drawBound = graphics.VisibleClipBounds;
                drawBound.Inflate( CONST_DRAW_BOUND_INFLATE , CONST_DRAW_BOUND_INFLATE );

                // DrawGraph and DrawText receive the repaint area as their first rectangle and the
                // inflated bound as their second.
                DrawSelect( graphics , invalidBound );
                DrawGraph( graphics , invalidBound , drawBound );
                DrawText( graphics , invalidBound , drawBound );
            }
        }

        protected bool IsValidBound( RectangleF bound )
        {
            // Only the exact default sentinel, with all four values at -1, is rejected; a
            // rectangle with just some values at -1 is used as given.
            if ( bound.X == -1 && bound.Y == -1 && bound.Width == -1 && bound.Height == -1 )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算图形的外接矩形
        /// </summary> 
        /// <returns></returns>
        public virtual RectangleF CalculateMinBoundRect( )
        {
            // Covers every stored point, generated tail included; an empty list yields an empty
            // rectangle at the origin.
            int nPtCount = m_GraphInfo.Points.Count;
            if ( nPtCount == 0 )
            {
                return new RectangleF( );
            }
            PointF pt = m_GraphInfo.Points[ 0 ];
            float left = pt.X;
            float top = pt.Y;
            float right = left;
            float bottom = top;
            PointF ptTemp;
            // Starting from the first point, left never exceeds right, so a coordinate above right
            // cannot also be below left and the else-if misses nothing. Example: (5,5), (1,9),
            // (8,2) give left 1, top 2, right 8, bottom 9, so (1, 2, 7, 7). A single point or an
            // axis-parallel line yields zero width or height, which callers bump to 1.
            for ( int i = 0; i < nPtCount; ++i )
            {
                ptTemp = m_GraphInfo.Points[ i ];

                if ( right < ptTemp.X )
                {
                    right = ptTemp.X;
                }
                else if ( left > ptTemp.X )
                {
                    left = ptTemp.X;
                }
                if ( bottom < ptTemp.Y )
                {
                    bottom = ptTemp.Y;
                }
                else if ( top > ptTemp.Y )
                {
                    top = ptTemp.Y;
                }
            }
            RectangleF rt = new RectangleF( left , top , right - left , bottom - top );
            return rt;
        }

        /// <summary>
        /// drawBound is the repaint area and inflateBound the outer bound from Draw. Label 0 is
        /// placed automatically unless its position is user-defined; in that case the stored
        /// rectangle is clamped into view. If the shape lies outside the view in that mode, nothing
        /// is drawn, not even the icon.
        /// </summary>
        public virtual void DrawText( Graphics graphics , RectangleF drawBound , RectangleF inflateBound )
        {
            // 得到第一个点，最上面一个和最左边一个的点
            bool displayRectChanged = false;
            if ( m_GraphInfo.NamePositionUserDefine == false )
            {
                FindTextPosition( graphics , drawBound );
            }
            else
            {
                bool ret = UpdateNamePositionUserDefined( graphics , ref drawBound , ref displayRectChanged );
                if ( ret == false )
                {
                    return;
                }
            }

            for ( int i = 0 ; i < m_GraphInfo.GraphTextCount ; i++ )
            {
                // Unless the clamp produced its own display rectangle, the stored rectangle is
                // drawn as is. The same flag applies to every label, although only label 0 is ever
                // clamped.
                if ( !displayRectChanged )
                {
                    m_GraphInfo.GraphTextInfos[ i ].TextDisplayRect = m_GraphInfo.GraphTextInfos[ i ].TextRectangle;
                }
                m_GraphTexts[ i ].Draw( graphics , inflateBound , -1 , true );
            }
            // The icon is placed against the first label: its right edge meets the label's left
            // edge and it sits one pixel lower. If no image exists for the icon type, the icon is
            // skipped.
            if (m_GraphInfo.IconType!=GraphIconType.Null&&m_GraphInfo.GraphTextCount> 0)
            {
                PointF iconPoint = this.m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location;
                Image img = GraphInfo.GetImageByIconType( m_GraphInfo.IconType );
                if (img!=null)
                {
                    graphics.DrawImage( img , (int)iconPoint.X - img.Width , (int)iconPoint.Y+1);
                }
                
            }
        }

        /// <summary>
        /// One drawable per text info, created in the constructor.
        /// </summary>
        protected GraphText[] m_GraphTexts;
        /// <summary>
        /// Handles only the single-label case; with any other label count it returns true without
        /// touching anything. It returns false when there are no points or the shape's bound misses
        /// drawBound, which tells the caller to skip drawing. Because drawBound is passed by ref,
        /// the caller sees the icon-width shift of X, and DrawTextInRect goes on using the shifted
        /// rectangle.
        /// </summary>
        protected bool UpdateNamePositionUserDefined( Graphics graphics , ref RectangleF drawBound , 
            ref bool displayRectChanged )
        {
            int count = m_GraphInfo.Points.Count;
            if ( count == 0 )
            {
                return false;
            }
            if ( m_GraphInfo.GraphTextCount == 1 )
            {
                if ( this.GraphInfo.IconType != GraphIconType.Null)
                {
                    Image img = GraphInfo.GetImageByIconType( m_GraphInfo.IconType );
                    if (img!=null)
                    {
                        drawBound.X = drawBound.X + img.Width;
                    }
                    
                }
                SizeF szText = MeasureString( graphics , 0 );
                PointF pt = new PointF(-1000 , -1000 );
                RectangleF rt = drawBound;
                RectangleF ptBounding = CalculateMinBoundRect( );
                // A one-point or axis-parallel shape has zero width or height, and RectangleF
                // treats such a rectangle as empty, so it would never intersect the view. Bumping
                // the size to 1 keeps it testable.
                if ( ptBounding.Width == 0 )
                {
                    ptBounding.Width = 1;
                }
                if ( ptBounding.Height == 0 )
                {
                    ptBounding.Height = 1;
                }
                rt.Intersect( ptBounding );
                if ( !rt.IsEmpty )
                {
                    RectangleF textRect = m_GraphInfo.GraphTextInfos[ 0 ].TextRectangle;
                    textRect.Width = szText.Width;
                    textRect.Height = szText.Height;
                    // Width is capped to the view, but the clamping below still uses the measured
                    // width.
                    if ( textRect.Width > drawBound.Width )
                    {
                        textRect.Width = drawBound.Width;
                    }

                    // 将用户指定的坐标位置做些调整
                    if ( !drawBound.Contains( textRect ) )
                    {
                        // The right and bottom tests treat drawBound.Width and Height as the far
                        // edges, as if the view started at zero, and the top clamp uses 0.
                        // Example: view (0,0,800,600) and a 50 by 14 label at (780, 590). Since
                        // 800 - 780 = 20 <= 50, X moves to 750; since 600 - 590 = 10 <= 14, Y
                        // moves to 586.
                        if ( (drawBound.Width - textRect.X ) <= szText.Width )
                        {
                            textRect.X = drawBound.Width - szText.Width;
                        }

                        // 判断坐标是否在视野范围内
                        if ( textRect.X < drawBound.X )
                        {
                            textRect.X = drawBound.X;
                        }

                        if ( ( drawBound.Height - textRect.Y ) <= szText.Height )
                        {
                            textRect.Y = drawBound.Height - szText.Height;
                        }

                        // 判断坐标是否在视野范围内
                        if ( textRect.Y < 0 )
                        {
                            textRect.Y = 0;
                        }
                        // Only the display rectangle changes. The stored user position is kept, so
                        // the label returns there once the view allows it.
                        m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect = textRect;
                        displayRectChanged = true;
                    }
                }
                else
                {
                    // Zeroing the size makes the label unclickable in IsNearText while the shape
                    // is out of view; the location is kept.
                    RectangleF textDispRect = m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect;
                    textDispRect.Size = new SizeF( 0 , 0 );
                    m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect = textDispRect;
                    return false;
                }
            }
            return true;
        }


        #region 测量文本及图层名绘制矩形
        protected SizeF MeasureString( Graphics graphics , int textIndex )
        {
            // The shared GenericTypographic format is cloned so that setting the alignments does
            // not alter it for other users.
            StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone( );
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Near;

            string sText = m_GraphInfo.GraphTextInfos[ textIndex ].Text;
            // 1024 is the layout width, so longer text is measured as wrapped at that width.
            SizeF szText = graphics.MeasureString( sText , m_GraphInfo.GraphTextInfos[
                textIndex ].TextFont , 1024 , sf );
            sf.Dispose( );

            return szText;
        }
        #endregion
        /// <summary>
        /// 绘制拾取
        /// </summary>
        /// <param name="graphics"></param> 
        public virtual void DrawSelect( Graphics graphics , RectangleF rect )
        {
            // Draws a marker at every stored point, generated tail included: a 6 by 6 black square
            // centred on the point with a light grey outline. The rectangle argument is not
            // consulted.
            if ( Select )
            {
                Pen pen = new Pen( Color.FromArgb( 200 , 200 , 200 ) );
                using ( Brush brush = new SolidBrush( Color.Black ) )
                {
                    for ( int i = 0 ; i < m_GraphInfo.Points.Count ; ++i )
                    {
                        PointF pt = m_GraphInfo.Points[ i ];
                        graphics.FillRectangle( brush , pt.X - 3 , pt.Y - 3 , 6 , 6 );
                        graphics.DrawRectangle( pen , pt.X - 3 , pt.Y - 3 , 6 , 6 );
                    }
                }

                pen.Dispose( );
            }
        }


        /// <summary>
        /// The base version draws nothing; the shape body comes from overrides.
        /// </summary>
        public virtual void DrawGraph( Graphics graphics , RectangleF drawBound , RectangleF inflateBound )
        {
            return;
        }

        #region 查找文本内容在视口中绘制的位置
        /// <summary>
        /// 查找文本绘制的最优位置
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="drawBound"></param>
        public virtual void FindTextPosition( Graphics graphics , RectangleF drawBound )
        {
            // 得到第一个点，最上面一个和最左边一个的点
            int count = m_GraphInfo.Points.Count;
            // Only label 0 is placed; with no points its stored position is left unchanged.
            if ( count == 0 )
            {
                return;
            }

            SizeF szText = MeasureString( graphics , 0 );
            PointF pt = new PointF(-1000 , -1000 );

            RectangleF rt = drawBound;
            RectangleF ptBounding = CalculateMinBoundRect( );

            RectangleF drawBound2 = drawBound;
            float fBoundDistanceFromCenterY = 5.5f;
            // drawBound2 is the shape's bound grown upward by the text height plus 5.5 px, and its
            // visible top-left is where the label goes. Example: bound (100,200,50,40), text
            // height 14 and view (0,0,800,600) give drawBound2 (100, 180.5, 50, 59.5), so the
            // label goes to (100, 180.5) before the icon offset. drawBound2 is built from the raw
            // bound, before the zero-size bump below.
            drawBound2 = new RectangleF( ptBounding.X , ptBounding.Y - szText.Height - fBoundDistanceFromCenterY ,
                ptBounding.Width , ptBounding.Height + szText.Height + fBoundDistanceFromCenterY );
            if ( ptBounding.Width == 0 )
            {
                ptBounding.Width = 1;
            }
            if ( ptBounding.Height == 0 )
            {
                ptBounding.Height = 1;
            }
            rt.Intersect( drawBound2 );
            // The visibility test uses the shape's own bound. If that bound misses the view, pt
            // keeps the (-1000,-1000) sentinel and the label is parked off screen.
            ptBounding.Intersect( drawBound );
            int extrax = 0;
            if (m_GraphInfo.IconType!=GraphIconType.Null)
            {
                Image img = GraphInfo.GetImageByIconType( m_GraphInfo.IconType );
                if (img!=null)
                {
                    extrax = img.Width;
                }
                
            }
            if ( !ptBounding.IsEmpty )
            {
                pt = rt.Location;
                // Near the right edge the label is pulled left by its width and by the icon width,
                // and the icon width is added back at the end. Example: view width 800, X 790,
                // text width 60, icon width 16: X becomes 724, then 740 after the final shift.
                if ( ( drawBound.Width - pt.X ) <= szText.Width )
                {
                    pt.X = drawBound.Width - szText.Width;
                    pt.X = pt.X - extrax;
                }
                // The clamp runs before the icon shift, so the final X is at least the icon width.
                if ( pt.X < 0 )
                {
                    pt.X = 0;
                }
            }

            // Negative Y is clamped to 0, except for the off-screen sentinel, which must stay at
            // -1000.
            if ( 0 > pt.Y && pt.Y != -1000 )
            {
                pt.Y = 0;
            }

            // The icon is drawn to the left of the label's location, so the label moves right by
            // the icon width to leave room.
            pt.X = pt.X + extrax;
            m_GraphInfo.SetGraphTextPosition( 0 , pt );
        }
        #endregion

        #endregion
        #endregion

        #region 相关操作

        /// <summary>
        /// Capability hooks; the base version allows delete, move and add, and derived types can
        /// refuse.
        /// </summary>
        public virtual bool IsCanDelete( )
        {
            return true;
        }

        public virtual bool IsCanMove( )
        {
            return true;
        }


        public virtual bool IsCanAdd( )
        {
            return true;
        }

        public void RemoveAllPoint( )
        {
            // Clears every point, generated tail included, and marks the stamp.
            m_GraphInfo.Points.Clear( );
            this.TimeStamp.Modify( );
        }

        private static bool IsValidPoint( PointF point )
        {
            // Rejects infinite or NaN coordinates, which would make the distance tests below
            // meaningless.
            if ( float.IsInfinity( point.X ) || float.IsInfinity( point.Y ) ||
                float.IsNaN( point.X ) || float.IsNaN( point.Y ))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 平移自身
        /// </summary>
        /// <param name="ptoffset"></param> 
        public virtual bool Move( Point ptoffset )
        {
            // Shifts every stored point, generated tail included, by the same offset, so the tail
            // still lines up and no interpolation needs recomputing. Removing and reinserting at
            // the same index replaces the element in place, and the list length never changes
            // during the loop.
            for ( int i = m_GraphInfo.Points.Count - 1; i >= 0; --i )
            {
                PointF pt = m_GraphInfo.Points[ i ];
                pt.X += ptoffset.X;
                pt.Y += ptoffset.Y;
                m_GraphInfo.Points.RemoveAt( i );
                m_GraphInfo.Points.Insert( i , pt );
            }

            // Labels move by the same offset so they keep their place relative to the shape.
            for (int i = 0; i < m_GraphInfo.GraphTextCount; ++i)
            {
                PointF pt = m_GraphInfo.GetGraphTextPosition( i );
                pt.X += ptoffset.X;
                pt.Y += ptoffset.Y;
                m_GraphInfo.SetGraphTextPosition( i , pt );
            }
            
            this.TimeStamp.Modify( ); // 用于图层的缓存
            return true;
        }
        private bool IsValidGraph( )
        {
            // Checks only the real vertices and fails on the first infinite or NaN coordinate.
            int nPtCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            for ( int i = 0 ; i < nPtCount ; ++i )
            {
                PointF pt = m_GraphInfo.Points[ i ];
                if ( !IsValidPoint( pt ) )
                {
                    return false;
                }
            }
            return true;
        }
        public virtual bool IsNearPoint( Point pt , int nDistance )
        {
            // Lasso and polygon shapes with an infinite or NaN vertex are never hit; other types
            // skip this check.
            if ( this is GraphLassoTool || this is GraphPolygon )
            {
                if ( !IsValidGraph( ) )
                {
                    return false;
                }
            }
            int nPtCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if ( nPtCount < 1 )
            {
                return false;
            }
            // Comparing squared lengths avoids a square root. Example: nDistance 4 gives 16, and a
            // click at (3,2) against a vertex at (0,0) gives 9 + 4 = 13 <= 16, a hit. The first
            // vertex in index order that is within range wins, not the closest one.
            int nDistance2 = nDistance * nDistance;

            for ( int i = 0; i < nPtCount; ++i )
            {
                PointF ptCur = m_GraphInfo.Points[ i ];
                float distancex = pt.X - ptCur.X;
                float distancey = pt.Y - ptCur.Y;
                if ( (distancex * distancex + distancey * distancey) <= nDistance2 )
                {
                    m_IdxNearPt = i;
                    return true;
                }
            }

            // On a miss the index is reset to -1, so a following DelPointNear or MovePointNear
            // with that index does nothing.
            m_IdxNearPt = -1;
            return false;
        }

        public virtual bool IsNearEdge( Point pt , int nDistance )
        {
            if ( this is GraphLassoTool || this is GraphPolygon )
            {
                if ( !IsValidGraph( ) )
                {
                    return false;
                }
            }
            int nPtCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if ( nPtCount < 2 )
            {
                return false;
            }
            PointF prev;
            // The outline is closed: the first edge runs from the last real vertex to vertex 0, so
            // two vertices give the same segment twice.
            PointF ptCur = m_GraphInfo.Points[ nPtCount - 1 ];
            // This threshold is twice nDistance, not its square.
            int nDistance2 = nDistance * 2;
            for ( int i = 0; i < nPtCount; ++i )
            {
                prev = ptCur;
                ptCur = m_GraphInfo.Points[ i ];

                float distancex = prev.X - ptCur.X;
                float distancey = prev.Y - ptCur.Y;
                double distance1 = Math.Sqrt( distancex * distancex + distancey * distancey );
                distancex = pt.X - prev.X;
                distancey = pt.Y - prev.Y;
                double distance2 = Math.Sqrt( distancex * distancex + distancey * distancey );
                distancex = pt.X - ptCur.X;
                distancey = pt.Y - ptCur.Y;
                double distance3 = Math.Sqrt( distancex * distancex + distancey * distancey );
                // The test is an ellipse with the edge ends as foci: the detour through the click
                // minus the edge length must stay under the threshold. Example: edge (0,0)-(10,0),
                // nDistance 4, click (5,3) give 2 * sqrt(34) - 10 ≈ 1.66 < 8, a hit. A click on a
                // vertex gives 0 + length - length = 0, so vertices also count. The stored index
                // is the edge's end vertex i.
                if ( distance2 + distance3 - distance1 < nDistance2 )
                {
                    m_IdxNearPt = i;
                    return true;
                }
            }

            // A miss resets the point index, the same field IsNearPoint uses.
            m_IdxNearPt = -1;
            return false;
        }

        /// <summary>
        /// 判断鼠标点击位置是否在文本内容的绘制矩形内
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="nDistance"></param>
        /// <returns></returns>
        public virtual bool IsNearText( Point pt , int nDistance )
        {
            // Tests each label's display rectangle rather than its stored one, so a clamped label
            // is hit where it is drawn; nDistance is not used. A zero-size display rectangle, set
            // while the shape is out of view, can never be hit.
            for ( int i = 0; i < m_GraphInfo.GraphTextCount; ++i )
            {
                using ( Region rgn = new Region( m_GraphInfo.GraphTextInfos[ i ].TextDisplayRect ) )
                {
                    if ( rgn.IsVisible( pt ) )
                    {
                        m_IdxNearText = i;
                        return true;
                    }
                }
            }
            m_IdxNearText = -1;
            return false;
        }

        public virtual bool MoveText( Point ptOffset , int idx )
        {
            // -1 is the miss value from IsNearText and leaves everything unchanged.
            if ( idx != -1 )
            {  //  将原始矩形赋值为绘制矩形
                // For label 0, the possibly clamped display rectangle becomes the stored one
                // first, so dragging starts from where the label is seen rather than from its
                // former position.
                if ( idx == 0 )
                {
                    m_GraphInfo.GraphTextInfos[ 0 ].TextRectangle = m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect;
                }
                PointF pt = m_GraphInfo.GetGraphTextPosition( idx );
                pt.X += ptOffset.X;
                pt.Y += ptOffset.Y;
                m_GraphInfo.SetGraphTextPosition( idx , pt );
                // Once moved by hand, the label is no longer placed automatically by DrawText.
                m_GraphInfo.NamePositionUserDefine = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移动某个点至某处
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="idx"></param>
        public virtual bool MovePointNear( Point pt , int idx )
        {
            // Both the -1 miss value and a veto from IsPointCanMove make the call return false.
            // Otherwise the point is replaced in place, interpolation is recomputed from the new
            // vertex, and the stamp is marked, in that order.
            if ( idx != -1 && IsPointCanMove( idx, pt) )
            {
                m_GraphInfo.Points[ idx ] = pt;
                this.CalcInterpolationPoint( );
                this.TimeStamp.Modify( ); // 用于图层的缓存
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移动某个边至某处，如果需要可以重写该方法
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="idxEdge"></param>
        /// <returns></returns>
        public virtual bool MoveEdgeNear( Point pt , int idxEdge )
        {
            // The base version changes nothing and still reports success.
            return true;
        }

        /// <summary>
        /// 计算插值值点，子类可以重写该方法
        /// </summary> 
        /// <returns></returns>
        public virtual bool CalcInterpolationPoint( )
        {
            // 对于画的比较密集的Graph，每次都插值工作量较大
            return NoInterpolation( );
        }
        /// <summary>
        /// 清除已经插值的点
        /// </summary> 
        public virtual bool NoInterpolation( )
        {
            // Setting the tail length to 0 makes every stored point count as a real vertex; the
            // points themselves are not removed. It returns false in every case.
            m_GraphInfo.PointCountInterpolation = 0;
            return false;
        }

        // 正切值辅助计算
        static double dTan15 = Math.Tan( Math.PI / 12 );
        /// <summary>
        /// Together with dTan15 above, these tangents of 30, 60 and 75 degrees are the slope
        /// thresholds used by GetDisStep.
        /// </summary>
        static double dTan30 = Math.Tan( Math.PI / 6 );
        static double dTan60 = Math.Tan( Math.PI / 3 );
        static double dTan75 = Math.Tan( Math.PI * 5 / 12 );

        #region 插值步长，看起来丛细到粗，依次是 8，6，4
        /// <summary>
        /// Step lengths for the three slope bands; GetDisStep picks one of them.
        /// </summary>
        static float fDisStep1 = 4;
        static float fDisStep2 = 6;
        static float fDisStep3 = 8;
        public static float GetDisStep( PointF start , PointF end )
        {
            // Equal X means a vertical edge; returning here also avoids dividing by zero.
            if ( start.X == end.X )
            {
                return fDisStep3; // 8; // 垂直线取8,变换成角度在 75-90度之间
            }
            // The slope is taken as |dy/dx|, so direction does not matter. Examples: (0,0)-(10,1)
            // gives 0.1, under tan 15°, step 8. (0,0)-(10,10) gives 1, between tan 30° and tan
            // 60°, step 4. (0,0)-(10,4) gives 0.4, between tan 15° and tan 30°, step 6.
            double dTan = Math.Abs( (end.Y - start.Y) / (end.X - start.X) );
            if ( dTan <= dTan15 || dTan >= dTan75 )
            {
                return fDisStep3;
            }
            if ( dTan > dTan30 && dTan < dTan60 )
            {
                return fDisStep1;
            }
            return fDisStep2;
        }

        #endregion


        /// <summary>
        /// 某两点之间插值的个数是ceil(distance/step),每次插值distance/ceil(distance/step)
        /// </summary>
        /// <returns></returns>
        public virtual bool Interpolation( )
        {
            // Rebuilds the generated tail. The real vertices are copied out and the list is reset
            // to just them; then, for every edge of the closed outline, the start vertex plus
            // evenly spaced points are appended. The real prefix is never changed, so calling this
            // again replaces the tail rather than growing it.
            int nRealCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            List<PointF> points = new List<PointF>( nRealCount );
            for ( int i = 0; i < nRealCount; ++i )
            {
                points.Add( m_GraphInfo.Points[ i ] );
            }
            m_GraphInfo.Points.Clear( );
            m_GraphInfo.Points.AddRange( points );

            for ( int j = 0; j < nRealCount; ++j )
            {
                PointF start = m_GraphInfo.Points[ j ];
                // The last edge wraps to vertex 0; with a single vertex, start and end coincide
                // and only a copy is added.
                PointF end = m_GraphInfo.Points[ (j + 1 >= nRealCount) ? 0 : (j + 1) ];
                m_GraphInfo.Points.Add( start );
                float nStep = GetDisStep( start , end ); // 最后的步长满足大于 nStep
                float distance = Distance( start , end );
                PointF pointInsert = new PointF( start.X , start.Y ); // 插值点集合 
                if ( distance > nStep )
                {
                    // 等距插值
                    PointF sizeDistance = end - new SizeF( start );
                    SizeF sizeElemDis = new SizeF( sizeDistance );
                    // The number of pieces is the truncated quotient. Example: (0,0)-(20,0) with
                    // step 8: distance 20 gives 2 pieces and an increment of (10,0), so the tail
                    // gets (0,0) then (10,0). An edge no longer than its step contributes only its
                    // start.
                    int count = (int)(distance / nStep);
                    // Edges needing 512 or more pieces contribute only their start copy, which
                    // bounds the work per edge.
                    if ( count < 512 )
                    {
                        sizeElemDis.Width = sizeDistance.X / count;
                        sizeElemDis.Height = sizeDistance.Y / count;
                        for ( int i = 0; i < count - 1; ++i )
                        {
                            pointInsert = pointInsert + sizeElemDis;
                            m_GraphInfo.Points.Add( pointInsert );
                        }
                    }
                }
            }

            // Everything after the real vertices counts as the tail, including the copied start
            // vertices.
            this.m_GraphInfo.PointCountInterpolation = m_GraphInfo.Points.Count - nRealCount;
            return true;
        }

        public virtual bool InterpolationNoOriginal( )
        {
            // Unlike Interpolation, this replaces the stored outline itself. The densified result,
            // with the original vertices at the start of each run, becomes the new list of real
            // vertices, and the tail length is reset to 0.
            int nRealCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;

            List<PointF> points = new List<PointF>( nRealCount );
            for ( int i = 0; i < nRealCount; ++i )
            {
                points.Add( m_GraphInfo.Points[ i ] );
            }

            m_GraphInfo.Points.Clear( );

            for ( int j = 0; j < nRealCount; ++j )
            {
                // Reads from the saved copy because the stored list was just cleared.
                PointF start = points[ j ];
                PointF end = points[ (j + 1 >= nRealCount) ? 0 : (j + 1) ];

                m_GraphInfo.Points.Add( start );
                float distance = Distance( start , end );


                PointF pointInsert = new PointF( start.X , start.Y ); // 插值点集合 
                if ( distance > fDisMin )
                {
                    // 等距插值
                    PointF sizeDistance = end - new SizeF( start );
                    SizeF sizeElemDis = new SizeF( sizeDistance );
                    // Uses the fixed spacing fDisMin and has no upper limit on the number of
                    // pieces. Example: (0,0)-(0,10) gives 2 pieces of (0,5), so (0,5) is added
                    // after (0,0).
                    int count = (int)(distance / fDisMin);
                    sizeElemDis.Width = sizeDistance.X / count;
                    sizeElemDis.Height = sizeDistance.Y / count;

                    for ( int i = 0; i < count - 1; ++i )
                    {
                        pointInsert = pointInsert + sizeElemDis;
                        m_GraphInfo.Points.Add( pointInsert );
                    }

                }
            }

            this.m_GraphInfo.PointCountInterpolation = 0;
            return true;
        }

        /// <summary>
        /// Euclidean distance, computed in double and returned as float.
        /// </summary>
        public static float Distance( PointF pt1 , PointF pt2 )
        {
            float dix = pt1.X - pt2.X;
            float diy = pt1.Y - pt2.Y;
            float fDistance = (float)(Math.Sqrt( dix * dix + diy * diy ));
            return fDistance;
        }
        #endregion


        #region 修改图形时调用
        /// <summary>
        /// 某点在遍历的时候是否可以对自身做平移操作
        /// </summary>
        public virtual bool IsPointCanMove( int nIndex , PointF pt )
        {
            // Veto hook for MovePointNear; the base version allows every move.
            return true;
        }

        /// <summary>
        /// 某点在遍历的时候是否可以对自身做平移操作
        /// </summary>
        public virtual bool IsPointCanDelete( int nIndex )
        {
            // The base version answers false for every index.
            return false;
        }


        #endregion


        public virtual void DrawView( Graphics graphics )
        {
            // Selection is cleared around DrawGraph so that an override checking Select draws no
            // edit decorations, then restored. Only the body is drawn, with both bounds set to the
            // inflated visible clip; no labels or markers are drawn.
            bool saveSelection = m_bSelected;

            m_bSelected = false;
            RectangleF invalidBound = graphics.VisibleClipBounds;
            invalidBound.Inflate( CONST_DRAW_BOUND_INFLATE , CONST_DRAW_BOUND_INFLATE );
            DrawGraph( graphics , invalidBound , invalidBound );
            m_bSelected = saveSelection;
        }

        protected enum EnumChangeArea
        {
            /// <summary>
            /// -1 marks no handle. Values 0 to 7 match the handle order in DrawResizeSomething
            /// (clockwise from the top-left corner) and the case numbers in ChangeGraphArea.
            /// </summary>
            EnumChangeArea_NULL = -1,

            EnumChangeArea_UL = 0,
            EnumChangeArea_UM = 1,
            EnumChangeArea_UR = 2,

            EnumChangeArea_MR = 3,
            EnumChangeArea_DR = 4,

            EnumChangeArea_DM = 5,
            EnumChangeArea_DL = 6,

            EnumChangeArea_ML = 7,
        }

        /// <summary>
        /// 图形编辑时的光标
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                // Corner handles get diagonal cursors and edge midpoints get straight ones; any
                // other index gives null. The index defaults to 0, so before a handle is chosen
                // the cursor is the top-left diagonal one.
                switch ( (EnumChangeArea)this.SelectedChangeAreaIndex )
                {
                case EnumChangeArea.EnumChangeArea_UM:
                case EnumChangeArea.EnumChangeArea_DM:
                    return Cursors.SizeNS;
                case EnumChangeArea.EnumChangeArea_MR:
                case EnumChangeArea.EnumChangeArea_ML:
                    return Cursors.SizeWE;
                case EnumChangeArea.EnumChangeArea_UL:
                case EnumChangeArea.EnumChangeArea_DR:
                    return Cursors.SizeNWSE;
                case EnumChangeArea.EnumChangeArea_UR:
                case EnumChangeArea.EnumChangeArea_DL:
                    return Cursors.SizeNESW;
                default:
                    return null;
                }
            }
        }
        /// <summary>
        /// Set by SelectChangeAreaIndex and read by ChangeGraphArea and Cursor.
        /// </summary>
        public int SelectedChangeAreaIndex { get; set; }

        /// <summary>
        /// Used together with the other snapshot fields captured by SelectChangeAreaIndex.
        /// </summary>
        protected Point m_HitPoint;  // 变换时时鼠标初始点击的位置
        /// <summary>
        /// 变换形状
        /// </summary>
        public void ChangeGraphArea( Point p )
        {
            // Requires a successful SelectChangeAreaIndex first, which snapshots m_GraphBK,
            // m_GraphBoundBK and m_HitPoint. Every call rescales from that snapshot, so repeated
            // mouse moves do not accumulate error. The mouse movement since the click moves only
            // the edges that belong to the chosen handle.
            PointF relatedPoint = new PointF( p.X - m_HitPoint.X , p.Y - m_HitPoint.Y );
            float grX1 = 0 , grY1 = 0;
            float grWidth = 0 , grHeight = 0;
            switch ( this.SelectedChangeAreaIndex )
            {
            case 0:
                grX1 = m_GraphBoundBK.X + relatedPoint.X;
                grY1 = m_GraphBoundBK.Y + relatedPoint.Y;
                grWidth = m_GraphBoundBK.Width - relatedPoint.X;
                grHeight = m_GraphBoundBK.Height - relatedPoint.Y;
                break;
            case 1:
                // For the top-middle handle, horizontal movement is dropped so that only the top
                // edge follows the mouse.
                relatedPoint.X = 0;
                grX1 = m_GraphBoundBK.X + relatedPoint.X;
                grY1 = m_GraphBoundBK.Y + relatedPoint.Y;
                grWidth = m_GraphBoundBK.Width - relatedPoint.X;
                grHeight = m_GraphBoundBK.Height - relatedPoint.Y;
                break;
            case 2:
                grX1 = m_GraphBoundBK.X;
                grY1 = m_GraphBoundBK.Y + relatedPoint.Y;
                grWidth = m_GraphBoundBK.Width + relatedPoint.X;
                grHeight = m_GraphBoundBK.Height - relatedPoint.Y;
                break;
            case 3:
                grX1 = m_GraphBoundBK.X;
                grY1 = m_GraphBoundBK.Y;
                grWidth = m_GraphBoundBK.Width + relatedPoint.X;
                grHeight = m_GraphBoundBK.Height;
                break;
            case 4:
                grX1 = m_GraphBoundBK.X;
                grY1 = m_GraphBoundBK.Y;
                grWidth = m_GraphBoundBK.Width + relatedPoint.X;
                grHeight = m_GraphBoundBK.Height + relatedPoint.Y;
                break;
            case 5:
                grX1 = m_GraphBoundBK.X;
                grY1 = m_GraphBoundBK.Y;
                grWidth = m_GraphBoundBK.Width;
                grHeight = m_GraphBoundBK.Height + relatedPoint.Y;
                break;
            case 6:
                grX1 = m_GraphBoundBK.X + relatedPoint.X;
                grY1 = m_GraphBoundBK.Y;
                grWidth = m_GraphBoundBK.Width - relatedPoint.X;
                grHeight = m_GraphBoundBK.Height + relatedPoint.Y;
                break;
            case 7:
                grX1 = m_GraphBoundBK.X + relatedPoint.X;
                grY1 = m_GraphBoundBK.Y;
                grWidth = m_GraphBoundBK.Width - relatedPoint.X;
                grHeight = m_GraphBoundBK.Height;
                break;
            }
            // Each snapshot point, stored relative to the old bound's top-left, is scaled and
            // placed at the new top-left. Example for handle 4: bound (10,10,100,50) and a drag of
            // (50,-10) give a new size of 150 by 40 and factors 1.5 and 0.8, so offset (20,25)
            // becomes (40,30). Dragging past the opposite edge makes a factor negative and mirrors
            // the points.
            float fK1 = grWidth / m_GraphBoundBK.Width;
            float fK2 = grHeight / m_GraphBoundBK.Height;
            for ( int i = 0 ; i < this.GraphInfo.Points.Count ; i++ )
            {
                // m_GraphBK must hold as many entries as Points; every point, generated tail
                // included, is rewritten.
                this.GraphInfo.Points[ i ] = new PointF( grX1 + m_GraphBK[ i ].X * fK1 , grY1 + m_GraphBK[ i ].Y * fK2 );
            }
            TimeStamp.Modify( ); // 用于图层的缓存
        }

        /// <summary>
        /// 如果鼠标失误，且图形面积比较大，用户选择8个标记点就比较麻烦，用此方法分割图形位置
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool SelectChangeAreaIndex( Point p )
        {
            // Hit-tests the eight handle rectangles stored by the last DrawResizeSomething call;
            // before that call they are empty and never contain the click. The first handle
            // containing the point wins.
            for ( int i = 0; i < 8; i++ )
            {
                if ( this.m_ChangeArea[ i ].Contains( p ) )
                {
                    SelectedChangeAreaIndex = i;
                    // Snapshots the points as offsets from the bound's top-left corner, together
                    // with the click position and the bound, so ChangeGraphArea can rescale from a
                    // fixed start.
                    m_GraphBK.Clear( );
                    m_GraphBK.AddRange( this.GraphInfo.Points );
                    for ( int j = 0; j < m_GraphBK.Count; j++ )
                    {
                        m_GraphBK[ j ] = new PointF( m_GraphBK[ j ].X - m_GraphBound.X , m_GraphBK[ j ].Y - m_GraphBound.Y );
                    }
                    m_HitPoint = p;
                    m_GraphBoundBK.X = m_GraphBound.X;
                    m_GraphBoundBK.Y = m_GraphBound.Y;
                    m_GraphBoundBK.Height = m_GraphBound.Height;
                    m_GraphBoundBK.Width = m_GraphBound.Width;
                    return true;
                }
            }
            // On a miss, the previous handle index and snapshot are left as they were.
            return false;
        }


        /// <summary>
        /// Shape bound with a one-pixel margin, filled by CalculateGraphBound and used to place the
        /// handles.
        /// </summary>
        protected RectangleF m_GraphBound = new RectangleF( );

        /// <summary>
        /// Copy of m_GraphBound taken when a handle is grabbed.
        /// </summary>
        protected RectangleF m_GraphBoundBK = new RectangleF( );

        /// <summary>
        /// Compared with TimeStamp to decide whether m_GraphBound must be recomputed.
        /// </summary>
        protected TimeStamp m_TimeStampBound = new TimeStamp( );

        /// <summary>
        /// Hit rectangles of the eight handles, indexed like EnumChangeArea.
        /// </summary>
        protected RectangleF[] m_ChangeArea = new RectangleF[ 8 ];

        /// <summary>
        /// Point offsets captured at the start of a resize.
        /// </summary>
        protected List<PointF> m_GraphBK = new List<PointF>( );


        protected void CalculateGraphBound( )
        {
            List<PointF> points = this.GraphInfo.Points;
            // With no points, the bound keeps its previous value.
            if ( points.Count == 0 )
            {
                return;
            }
            // The bound is recomputed only while its stamp is older than the shape's stamp.
            if ( m_TimeStampBound < this.TimeStamp )
            {
                float fMinX, fMinY, fMaxX, fMaxY;
                int loop;
                fMinX = points[ 0 ].X;
                fMinY = points[ 0 ].Y;
                fMaxX = points[ 0 ].X;
                fMaxY = points[ 0 ].Y;
                for ( loop = 0; loop < points.Count; loop++ )
                {
                    if ( fMinX > points[ loop ].X )
                    {
                        fMinX = points[ loop ].X;
                    }
                    if ( fMaxX < points[ loop ].X )
                    {
                        fMaxX = points[ loop ].X;
                    }
                    if ( fMinY > points[ loop ].Y )
                    {
                        fMinY = points[ loop ].Y;
                    }
                    if ( fMaxY < points[ loop ].Y )
                    {
                        fMaxY = points[ loop ].Y;
                    }
                }
                // The bound is widened by one pixel on each side. Example: min (10,20) and max
                // (110,70) give (9, 19, 102, 52).
                m_GraphBound.X = fMinX - 1;
                m_GraphBound.Y = fMinY - 1;
                m_GraphBound.Width = fMaxX - fMinX + 2;
                m_GraphBound.Height = fMaxY - fMinY + 2;
            }
        }

        /// <summary>
        /// 在传入的Graphics中绘制当前编辑的Graph选区
        /// </summary> 
        /// <param name="graphics"></param> 
        protected void DrawResizeSomething( Graphics graphics )
        {
            // While the shape is not selected, nothing is drawn and the handle rectangles are not
            // refreshed.
            if ( !this.Select )
            {
                return;
            }
            CalculateGraphBound( );

            Pen pen = new Pen( Color.FromArgb( 0 , 0 , 0 ) );

            // 将矩形分割成8个点
            PointF[] pts = new PointF[ 8 ];

            int index = 0;
            // Handle order is top-left, top-middle, top-right, right-middle, bottom-right,
            // bottom-middle, bottom-left, left-middle, matching EnumChangeArea and
            // ChangeGraphArea.
            pts[ index++ ] = new PointF( m_GraphBound.X , m_GraphBound.Y );
            pts[ index++ ] = new PointF( m_GraphBound.X + m_GraphBound.Width / 2 , m_GraphBound.Y );
            pts[ index++ ] = new PointF( m_GraphBound.X + m_GraphBound.Width , m_GraphBound.Y );
            pts[ index++ ] = new PointF( m_GraphBound.X + m_GraphBound.Width , m_GraphBound.Y + m_GraphBound.Height / 2 );
            pts[ index++ ] = new PointF( m_GraphBound.X + m_GraphBound.Width , m_GraphBound.Y + m_GraphBound.Height );
            pts[ index++ ] = new PointF( m_GraphBound.X + m_GraphBound.Width / 2 , m_GraphBound.Y + m_GraphBound.Height );
            pts[ index++ ] = new PointF( m_GraphBound.X , m_GraphBound.Y + m_GraphBound.Height );
            pts[ index++ ] = new PointF( m_GraphBound.X , m_GraphBound.Y + m_GraphBound.Height / 2 );

            Brush brush = new SolidBrush( Color.FromArgb( 255 , 255 , 255 ) );

            for ( int i = 0; i < pts.Length; i++ )
            {
                graphics.FillRectangle( brush , new RectangleF( pts[ i ].X - 3 , pts[ i ].Y - 3 , 6 , 6 ) );
            }
            brush.Dispose( );

            //  m_ChangeArea
            index = 0;
            // Each handle's 6 by 6 rectangle is stored for SelectChangeAreaIndex and outlined in
            // black over the white fill drawn above, so the hit areas always match what was last
            // painted.
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;
            m_ChangeArea[ index ] = new RectangleF( pts[ index ].X - 3 , pts[ index ].Y - 3 , 6 , 6 );
            graphics.DrawRectangle( pen , m_ChangeArea[ index ].X , m_ChangeArea[ index ].Y , m_ChangeArea[ index ].Width , m_ChangeArea[ index ].Height );
            index++;

            pen.Dispose( );
        }

        /// <summary>
        /// 绘制过程中，发现如果存储图形的位置剧烈变化到视野范围外
        /// </summary> 
        /// <param name="g"></param>
        /// <param name="rectPlot"></param>
        public virtual void DrawGraphInRect( Graphics g , RectangleF rectPlot )
        {
            // With fewer than three real vertices, nothing is drawn.
            int nRealCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if ( nRealCount < 3 )
            {
                return;
            }
            PointF[] pts = new PointF[ nRealCount ];

            bool bContians = false;
            bool bIntersect = false;

            // The classification uses all stored points, generated tail included, while the filled
            // polygon below uses only the real vertices.
            RectangleF ptRangeBounding = CalculateMinBoundRect( );
            if ( ptRangeBounding.Width == 0 )
            {
                ptRangeBounding.Width = 1;
            }
            if ( ptRangeBounding.Height == 0 )
            {
                ptRangeBounding.Height = 1;
            }
            // There are three outcomes: a bound inside the plot is drawn normally, a bound
            // overlapping the plot gets a clipped border, and a bound outside draws nothing. The
            // contained case is tested first, so a shape fully inside never takes the clipped
            // path.
            if ( rectPlot.Contains( ptRangeBounding ) )
            {
                bContians = true;
                bIntersect = false;
            }
            else if ( ptRangeBounding.IntersectsWith( rectPlot ) )
            {
                bContians = true;
                bIntersect = true;
            }
            else
            {
                bContians = false;
                bIntersect = false;
            }
            for ( int i = 0; i < nRealCount; ++i )
            {
                pts[ i ] = m_GraphInfo.Points[ i ];
            }

            // 目视窗口包含图形
            if ( bContians && !bIntersect )
            {
                RectangleF clip = rectPlot;
                clip.Inflate( CONST_DRAW_BOUND_INFLATE , CONST_DRAW_BOUND_INFLATE );
                // Selection is cleared around the normal drawing so that no edit decorations
                // appear, then restored.
                bool bSelect = this.Select;
                this.Select = false;
                this.DrawGraph( g , rectPlot , clip );
                DrawTextInRect( g , rectPlot );
                this.Select = bSelect;
            }
            else if ( bContians )// 目视窗口和图形相交
            {
                if ( bIntersect )
                {
                    // Rectangle包含Pts
                    GraphicsPath gp = new GraphicsPath( );
                    gp.AddPolygon( pts );
                    Region rgn = new Region( gp );
                    // The polygon region is clipped to the plot. Four copies are then shifted one
                    // pixel (two for auto line segments and auto polygons), each from a different
                    // side toward the inside.
                    rgn.Intersect( rectPlot );//裁剪完毕
                    Region rgn_Left = rgn.Clone( );
                    Region rgn_Right = rgn.Clone( );
                    Region rgn_Up = rgn.Clone( );
                    Region rgn_Down = rgn.Clone( );
                    if ( this.GraphInfo.Type == GraphType.AutoLineSegment || this.GraphInfo.Type == GraphType.AutoPolygon )
                    {
                        rgn_Left.Translate( 2 , 0 );
                        rgn_Right.Translate( -2 , 0 );
                        rgn_Up.Translate( 0 , 2 );
                        rgn_Down.Translate( 0 , -2 );
                    }
                    else
                    {
                        rgn_Left.Translate( 1 , 0 );
                        rgn_Right.Translate( -1 , 0 );
                        rgn_Up.Translate( 0 , 1 );
                        rgn_Down.Translate( 0 , -1 );
                    }


                    Region rgn_Left_Del = rgn.Clone( );
                    Region rgn_Right_Del = rgn.Clone( );
                    Region rgn_Up_Del = rgn.Clone( );
                    Region rgn_Down_Del = rgn.Clone( );
                    // Subtracting each shifted copy leaves a strip along the matching side. The
                    // union of the four strips is a border band of that width along the clipped
                    // outline, including where the plot edge cuts it, and that band is filled with
                    // the shape colour.
                    rgn_Left_Del.Exclude( rgn_Left );
                    rgn_Right_Del.Exclude( rgn_Right );
                    rgn_Up_Del.Exclude( rgn_Up );
                    rgn_Down_Del.Exclude( rgn_Down );
                    rgn_Left_Del.Union( rgn_Right_Del );
                    rgn_Left_Del.Union( rgn_Up_Del );
                    rgn_Left_Del.Union( rgn_Down_Del );
                    {
                        Brush br = new SolidBrush( this.GraphInfo.GraphColor );
                        g.FillRegion( br , rgn_Left_Del );
                        DrawTextInRect( g , rectPlot );
                        rgn_Left.Dispose( );
                        rgn_Right.Dispose( );// 不加会内存泄漏
                        rgn_Up.Dispose( );
                        rgn_Down.Dispose( );
                        rgn_Left_Del.Dispose( );
                        rgn_Right_Del.Dispose( );// 不加会内存泄漏
                        rgn_Up_Del.Dispose( );
                        rgn_Down_Del.Dispose( );
                        rgn.Dispose( );
                        gp.Dispose( );
                        br.Dispose( );
                    }

                }
            }
        }

        /// <summary>
        /// 在绘制区绘制文本
        /// </summary>
        /// <param name="g"></param> 
        /// <param name="rectPlot"></param>
        public virtual void DrawTextInRect( Graphics g , RectangleF rectPlot )
        {
            // 得到第一个点，最上面一个和最左边一个的点
            bool displayRectChanged = false;
            // Automatic placement runs only when the label is not user-defined and has no stored
            // rectangle width yet. Otherwise the stored rectangle goes through the user-defined
            // clamp, which returns false, and so stops drawing, when there are no points or the
            // shape misses the plot.
            if ( !m_GraphInfo.NamePositionUserDefine &&
                m_GraphInfo.GraphTextInfos[ 0 ].TextRectangle.Width==0)
            {
                FindTextPosition( g , rectPlot );
            }
            else
            {
                bool ret = UpdateNamePositionUserDefined( g , ref rectPlot , ref displayRectChanged );
                if ( ret == false )
                {
                    return;
                }
            }
            if ( !displayRectChanged )
            {
                m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect = m_GraphInfo.GraphTextInfos[ 0 ].TextRectangle;
            }

            StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone( );
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Near;

            // nStartx is the room from the label's left edge to the plot's right edge plus 8,
            // passed as the width to CutStringIntoDisplayLength. Example: plot right edge 800 and
            // label X 700 give 108. A label left or right of the plot keeps 0.
            int nStartx = 0;
            if ( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X >= rectPlot.Left
                && m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X <= rectPlot.Right )
            {
                nStartx = (int)(rectPlot.Right - m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X) + 8;
            }
            // The icon is drawn before the text checks, so it appears even when the text below is
            // not drawn.
            if (m_GraphInfo.IconType != GraphIconType.Null && m_GraphInfo.GraphTextCount > 0)
            {
                PointF iconPoint = this.m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location;
                Image img = GraphInfo.GetImageByIconType( m_GraphInfo.IconType );
                if (img!=null)
                {
                    g.DrawImage( img , (int)iconPoint.X - img.Width , (int)iconPoint.Y + 1 );
                }
                
            }
            string sName = GraphText.CutStringIntoDisplayLength(
                m_GraphInfo.GraphTextInfos[ 0 ].Text , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , sf , nStartx , g , true );

            SizeF size = g.MeasureString( sName , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , 1024 , sf );

            Brush brName = new SolidBrush( m_GraphInfo.GraphTextInfos[ 0 ].TextDrawColor );

            // Text is drawn only when the label's top-left lies inside the plot, over a background
            // one pixel larger on each side than the measured text.
            if ( rectPlot.Contains( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location ) )
            {
                RectangleF rt = new RectangleF( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location , size );
                rt.Inflate( 1 , 1 );
                g.FillRectangle( GraphText.BrushTextBackGround , rt );
                g.DrawString( sName , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , brName ,
                    m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location , sf );
            }
            else
            {
                // Otherwise the label is placed automatically against the plot and the measurement
                // is repeated once; if the new location is still outside, no text is drawn.
                PointF pt = m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location;
                FindTextPosition( g , rectPlot );
                if ( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X >= rectPlot.Left
                    && m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X <= rectPlot.Right )
                {
                    nStartx = (int)(rectPlot.Right - m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location.X) + 8;
                }

                sName = GraphText.CutStringIntoDisplayLength(
                    m_GraphInfo.GraphTextInfos[ 0 ].Text , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , sf , nStartx , g , true );

                size = g.MeasureString( sName , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , 1024 , sf );
                if ( rectPlot.Contains( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location ) )
                {
                    RectangleF rtex = new RectangleF( m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location , size );
                    rtex.Inflate( 1 , 1 );
                    g.FillRectangle( GraphText.BrushTextBackGround , rtex );
                    g.DrawString( sName , m_GraphInfo.GraphTextInfos[ 0 ].TextFont , brName ,
                        m_GraphInfo.GraphTextInfos[ 0 ].TextDisplayRect.Location , sf );
                }
            }
            brName.Dispose( );
            sf.Dispose( );
        }
        #region  IGraphEigenInfo
        /// <summary>
        /// 特性信息
        /// </summary>
        public IGraphEigenInfo GraphEigenInfo
        {
            get;
            set;
        }
        #endregion

        #region  IGraph 成员

        /// <summary>
        /// 在批量不同要素匹配的时候，需要比较是否两个图层要素实际坐标是否一致
        /// </summary>
        /// <param name="compareGraph">用于坐标比较的要素对象（匿名Graph对象，不应参与任何操作）</param>
        /// <returns>坐标是否完全一致</returns>
        public virtual bool CoordinateIsEqual( IGraph compareGraph )
        {
            // The base version never reports equal coordinates.
            return false;
        }

        #endregion
        #region IGraph 成员

        /// <summary>
        /// Delegate that maps a label location from two reference points; the copy methods and
        /// CalculateLinkGraphTextPosition copy it between graphs.
        /// </summary>
        public CalculateLinkGraphTextPositionHandler CalculateLinkGraphTextPositionEvent
        { get; set; }

        /// <summary>
        /// 联动文本位置计算，计算时，point[0]表示 被点击图标的第N个下标的点，Points[0表示被点击图层，联动的第0个点坐标]
        /// </summary>
        /// <param name="graph"></param>
        public void CalculateLinkGraphTextPosition( IGraph graph )
        {
            // Takes over the other graph's handler first, so the computation uses that handler
            // even if this object had a different one.
            this.CalculateLinkGraphTextPositionEvent = graph.CalculateLinkGraphTextPositionEvent;

            // Both graphs need at least one point; an empty list makes the indexer throw.
            PointF ptRelated1 = m_GraphInfo.Points[ 0 ];
            PointF ptRelated2 = graph.GraphInfo.Points[ 0 ];
            float x1 = ptRelated1.X;
            float y1 = ptRelated1.Y;
            float x2 = ptRelated2.X;
            float y2 = ptRelated2.Y;
            int length = m_GraphInfo.GraphTextInfos.Length;
            // Every entry of GraphTextInfos is moved, not just the first GraphTextCount.
            for ( int i = 0; i < length; i++ )
            {
                PointF relatedPoint = m_GraphInfo.GraphTextInfos[ i ].TextRectangle.Location;
                PointF pointResult = new PointF( );
                // Without a handler, pointResult stays at its default, so every label location
                // becomes (0,0); the rectangle size is kept in both cases.
                if ( this.CalculateLinkGraphTextPositionEvent != null )
                {
                    pointResult = CalculateLinkGraphTextPositionEvent( ptRelated1 , ptRelated2 , relatedPoint );
                }
                RectangleF rt = this.m_GraphInfo.GraphTextInfos[ i ].TextRectangle;
                rt.Location = pointResult;
                this.m_GraphInfo.GraphTextInfos[ i ].TextRectangle = rt;
            }
        }

        #endregion
    }
}
