/*
 * Turns mouse and keyboard events on a drawing surface into creating, selecting, moving, reshaping
 * and deleting the IGraph shapes held in m_GraphList. The current interaction mode lives in the
 * static nType, read through Type. In a drawing mode, the down, move and up handlers build
 * m_editGraph point by point until it is committed with AddGraph and the mode usually drops back
 * to Null. In Null mode a left click either picks a graph with SearchGraphNear and SearchGraphIn,
 * or lets SetGraphType switch to a Move*, AddPoint or Graph_Scale mode that the following mouse
 * moves apply to the selection. Arrow keys reuse those move modes through StartTrimmingGraph and
 * EndTrimmingGraph, and m_DicPointIndexAndPointInfo holds the starting point used to decide
 * whether a GraphModified notice is sent. Creation, deletion and changes are reported through
 * Notify, and messages from each attached graph are forwarded by Update.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using log4net;

using DORLAFEN_Patterns;
using DORLAFEN_Patterns.Observer;
using DORLAFEN_Patterns.TimeStamp;
using System.Linq;

namespace ZalriVel
{
	/// <summary>
	/// 2D图形交互实现类
	/// </summary>
	public class GraphInteract : Subject, IGraphInteract
	{

		//////////////////////////////////////////////////////////////////////////
		//#region 变量

		/// <summary>
		/// 交互线程数据同步锁
		/// </summary>
		private object m_ObjSync = new object();


		//图像容器链表
		private List<IGraph> m_GraphList = new List<IGraph>();

		/// <summary>
		/// A single logger shared by all instances; in this class it is written only from Draw,
		/// when the in-progress graph throws while painting.
		/// </summary>
		private static ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		//鼠标点是否离线段最小距离
		private int nMinDistance = 6;

		//图形容器的类型
		private static GraphType nType = GraphType.Null;
		//图形交互的可见性模式
		private static EnumVisibleMode m_VisibleMode = EnumVisibleMode.VisibleMode_Static;
		//是否可以取消当前正在绘制的图形
		private static bool m_CanCancelDrawGraph = false;

		//光标变量
		private Cursor m_cursor = Cursors.Arrow;

		//图形交互类的上一次鼠标移动点
		private Point m_ptMouseMovePre = new Point();
		//图形交互类的上一次按键点
		private Point m_ptButtonDownPre = new Point();
		//图形交互类的上一次按键弹起点
		private Point m_ptButtonUpPre = new Point();

		//图形交互类的外观状态标志
		private TimeStamp m_TimeStamp = new TimeStamp();

		//内存位图
		private Bitmap m_MemBitmap = null;

		//绘图控件显示类型发生变化
		private static bool m_TypeJustChanged = false;

		// 图形交互类中正在编辑的图形指针
		private IGraph m_editGraph = null;
		// 图形交互类中被选中的图形指针
		private IGraph m_selectedGraph = null;
		// 图形交互类记录鼠标在图形中的坐标(Canvas坐标)
		private Point m_ptMouseDownGraph = new Point();

		//截取偏移量
		private const int m_TrimmingOffset = 8;

		//ctrl键的截取偏移量
		private const int m_TrimmingWithCtrlKeyOffset = 1;

		//记录当鼠标按下时，GraphInteract类选择的编辑图形指针（Edit图形）
		private IGraph m_MoveGraphWhenMouseDown;

		/// <summary>
		/// 截取截取操作移动区域点字典（key-Index, value-Point）
		/// </summary>
		private Dictionary<int, PointF> m_DicPointIndexAndPointInfo = new Dictionary<int, PointF>();

		#region 取消鼠标现在的点

		//存储屏幕的原点坐标(相对于Form的)
		private Point m_ScreenPointOrigon = new Point();

		#endregion

		//是否增加点标识位
		// 在绘制图形时起作用
		private bool m_bAddPoint = false;

		//边界值
		private const int m_nBound = 3;
		//#endregion
		//////////////////////////////////////////////////////////////////////////


		//////////////////////////////////////////////////////////////////////////
		//#region 属性


		/// <summary>
		/// 图形交互类的可见性模式
		/// </summary>
		public EnumVisibleMode VisibleMode
		{
			// m_VisibleMode is static, so reading or setting it on any GraphInteract instance,
			// including a clone, affects every instance.
			get { return m_VisibleMode; }
			set
			{
				m_VisibleMode = value;

				// The walk over m_GraphList runs under m_ObjSync, so it cannot interleave with
				// Draw, DrawView, AddGraph or RemoveGraph running on another thread.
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
							if (m_GraphList[i].Select)
							{
								m_GraphList[i].Visible = true;
							}
							else
							{
								m_GraphList[i].Visible = true;
							}

						}
					}

				}


			}
		}

		/// <summary>
		/// 存储屏幕的原点坐标
		/// </summary>
		public Point ScreenPointOrigon
		{
			// Write-only. BackupScreen reads it as the screen-space origin for CopyFromScreen, so
			// it must be set before the first backup and whenever the control moves on screen.
			set { m_ScreenPointOrigon = value; }
		}

		/// <summary>
		/// 图形交互类中的正在编辑的图形
		/// IGraph@默认值：null
		/// </summary>
		public IGraph EditGraph
		{
			// Besides a shape being drawn, the handlers briefly point m_editGraph at a committed,
			// deleted or modified graph and clear it right after Notify, so code reading EditGraph
			// during that call sees the affected graph.
			get { return m_editGraph; }
		}

		/// <summary>
		/// 图形交互类的状态标灰
		/// ITimeStamp@默认值：null
		/// </summary>
		public TimeStamp TimeStamp
		{
			// The stamp is rebuilt if it is null. Every add, remove and shape commit in this class
			// calls m_TimeStamp.Modify, so the stamp changes whenever the graph set changes.
			get
			{
				if (m_TimeStamp == null)
				{
					m_TimeStamp = new TimeStamp();
				}

				return m_TimeStamp;
			}
		}

		/// <summary>
		/// 图形交互类的容器链表
		/// </summary>
		public List<IGraph> GraphList
		{
			// Returns the live list, not a copy; items added or removed through it skip the
			// Attach/Detach and selection handling done by AddGraph and RemoveGraph.
			get
			{
				return m_GraphList;
			}
		}


		protected void SaveBmp_CopyMemDC()
		{
			string strDir = @"d:\TestBmp\";
			int n = 0;
			n++;
			string strFilePathName = strDir + "CopyMem_" + n.ToString() + ".Bmp";

		}

		/// <summary>
		/// 备份屏幕底图
		/// </summary>
		/// <param name="graphics">将传入的Graphics对象</param>
		public void BackupScreen(Graphics graphics)
		{
			// The bitmap size is the rounded visible clip size, for example 400.4 x 300.6 becomes
			// 400 x 301. The cached bitmap is kept while that size stays the same and is replaced
			// only when it changes.
			Size destImageSize = Size.Round(graphics.VisibleClipBounds.Size);

			if (m_MemBitmap != null)
			{
				if (m_MemBitmap.Size != destImageSize)
				{
					m_MemBitmap.Dispose();
					m_MemBitmap = new Bitmap(destImageSize.Width, destImageSize.Height);//缓存Bmp
				}
			}
			else
			{
				m_MemBitmap = new Bitmap(destImageSize.Width, destImageSize.Height);//缓存Bmp
			}

			// Copies screen pixels starting one pixel right and below ScreenPointOrigon into the
			// bitmap at 0,0. The source is the physical screen, so anything covering the control
			// at that moment is captured as well.
			Graphics memGraphics = Graphics.FromImage(m_MemBitmap);
			memGraphics.CopyFromScreen(m_ScreenPointOrigon.X+1, m_ScreenPointOrigon.Y+1, 0, 0, destImageSize);
			memGraphics.Dispose();
		}

		/// <summary>
		/// 恢复屏幕底图
		/// </summary>
		/// <param name="graphics">将拷贝冲出的图像恢复到传入的graphics上</param>
		public void RecoverScreen(Graphics graphics)
		{
			// Draws the last BackupScreen capture at the top-left corner without scaling.
			// BackupScreen must have run first, because m_MemBitmap starts as null.
			graphics.DrawImageUnscaled(m_MemBitmap, 0, 0);
		}

		/// <summary>
		/// 设置图形交互类指定要绘制的图形对象
		/// </summary>
		public GraphType Type
		{
			get { return nType; }
			set
			{
				// The in-progress m_editGraph is dropped only when the mode actually changes, and
				// no notification is sent. Setting the same type again keeps a half-drawn shape.
				if (nType != value)
				{
					nType = value;		//为了及时退出绘制，这里不能用接口还原对象
					m_editGraph = null;
				}

				// Every drawing type listed here sets CanCancelDrawGraph to true; any other mode,
				// such as Null, the Move* modes, Graph_Scale or AddPoint, sets it to false.
				// Handlers that assign nType directly bypass this setter, so they leave both
				// CanCancelDrawGraph and m_editGraph unchanged.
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
					case GraphType.AutoPolygon:
					case GraphType.Vertical:
						CanCancelDrawGraph = true;
						break;
					case GraphType.Rectangle:
						CanCancelDrawGraph = true;
						break;
					case GraphType.Vertical_Threshold:
					case GraphType.Horizontal_Threshold:
					case GraphType.Quadrant_Threshold_Or:
					case GraphType.Quadrant_Threshold_And:
					case GraphType.Quadrant_Threshold_AAndM:
					case GraphType.Quadrant_Threshold_AOrM:
					case GraphType.Quadrant_Threshold_MAndA:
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

		/// <summary>
		/// 设置当前光标状态
		/// </summary>
		public Cursor Cursor
		{
			get { return m_cursor; }
			set { m_cursor = value; }
		}
		//#endregion
		//////////////////////////////////////////////////////////////////////////


		//////////////////////////////////////////////////////////////////////////
		//#region 接口实现

		/// <summary>
		/// 设置图形没有被选中的状态
		/// 在选择图形后，然后按ESC键取消选择时调用
		/// </summary>
		/// <returns>取消成功：true; 取消失败:false </returns>
		public bool NoSelected()
		{
			// Returns true only when something was selected; the deselection clears that graph's
			// Select flag through SetGraphSelected.
			bool boRtn = false;

			if (m_selectedGraph != null)
			{
				SetGraphSelected(null);
				boRtn = true;
			}
			return boRtn;
		}

		/// <summary>
		/// 判断图形是否被选中
		/// </summary>
		/// <returns>被选中：true; 没被选中:false </returns>
		public bool IsSelected()
		{
			if (m_selectedGraph != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取图形交互类中被选中的图形对象指针
		/// </summary>
		/// <returns>被选中的对象指针</returns>
		public IGraph GetGraphSelected()
		{
			// Callers in this class cast the result to GraphObject to reach index and move members
			// that IGraph lacks.
			return m_selectedGraph;
		}

		/// <summary>
		/// 搜索离指定点最近的图形对象
		/// </summary>
		/// <param name="pt">搜索的起始点</param>
		/// <returns>找到的图形对象指针</returns>
		public IGraph SearchGraphNear(Point pt)
		{
			// Returns the first visible graph in list order that passes the text, vertex or edge
			// test with the 6-pixel tolerance in nMinDistance. All three tests run on one graph
			// before moving to the next, so an earlier graph's edge wins over a later graph's
			// label. Any exception during the search gives null.
			try
			{
				//遍历图形链表
				for (int i = 0; i < GraphList.Count; i++)
				{
					//先搜索文字
					if (GraphList[i].Visible && GraphList[i].IsNearText(pt, nMinDistance))
					{
						return GraphList[i];
					}

					//搜索顶点
					if (GraphList[i].Visible && GraphList[i].IsNearPoint(pt, nMinDistance))
					{
						return GraphList[i];
					}

					//搜索边线
					if (GraphList[i].Visible && GraphList[i].IsNearEdge(pt, nMinDistance))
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
		/// 搜索点位于哪个图形的内部
		/// </summary>
		/// <param name="pt">需要搜索的点</param>
		/// <returns>找到的图形对象指针</returns>
		public IGraph SearchGraphIn(Point pt)
		{
			// Returns the first visible graph whose interior contains the point. A graph with
			// exactly two points of type GraphLineSegment is also matched when pt.X lies between
			// its endpoint Xs in either order, whatever pt.Y is. For example, with endpoints at X
			// 120 and 40, pt.X 80 passes the second pair of checks.
			try
			{
				//遍历图形链表
				for (int i = 0; i < GraphList.Count; i++)
				{
					//搜索图形内部
					if (GraphList[i].Visible && GraphList[i].IsPointInGraph(pt, nMinDistance))
					{
						return GraphList[i];
					}

					//单独处理一维门的搜索，因为默认的iGraph.IsPointInGraph方法会使一维门的宽度等于0
					if (GraphList[i].Visible && GraphList[i] is GraphLineSegment)
					{
						if (GraphList[i].GraphInfo.Points.Count == 2)
						{
							if (pt.X >= GraphList[i].GraphInfo.Points[0].X)
							{
								if (pt.X <= GraphList[i].GraphInfo.Points[1].X)
								{
									return GraphList[i];
								}
							}
							if (pt.X >= GraphList[i].GraphInfo.Points[1].X)
							{
								if (pt.X <= GraphList[i].GraphInfo.Points[0].X)
								{
									return GraphList[i];
								}
							}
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

		/// <summary>
		/// 绘制消息
		/// </summary>
		/// <param name="graphics">绘制的Graphics画布类</param>
		public void Draw(Graphics graphics, int clip_X = -1, int clipY = -1, int clip_W = -1, int clip_H = -1)
		{
			// Everything is painted under m_ObjSync. The in-progress graph is drawn first, with a
			// lasso drawn through DrawTempGraph and no clip arguments, and then each list graph is
			// drawn. Each list graph's exception is caught on its own, so one failing shape does
			// not stop the rest; only failures of the in-progress graph are logged.
			lock (m_ObjSync)
			{
				//处理编辑图形类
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
					catch (Exception ex)
					{
						if (m_log.IsErrorEnabled)
						{
							m_log.Error(ex);
						}
					}
				}

				//绘制图形链表元素
				try
				{
					for (int i = 0; i < GraphList.Count; i++)
					{
						try
						{
							GraphList[i].Draw(graphics, clip_X, clipY, clip_W, clip_H);
						}
						catch (Exception)
						{
						}

					}
				}
				catch (Exception)
				{
					//绘制异常
				}
			}
			
		}

		/// <summary>
		/// 鼠标按下消息
		/// </summary>
		/// <param name="graphics">OnMouseDown中的Graphics参数</param>
		/// <param name="e">OnMouseDown中的MouseEventArgs参数</param>
		/// <returns>OnMouseDown消息是否已经完成图形的交互：true/false</returns>
		public bool OnMouseDown(Graphics graphics, MouseEventArgs e)
		{
			// Dispatches on the pressed button. Any other button, such as the extended X buttons,
			// returns false without touching state.
			bool boRtn = false;

			if (e.Button == MouseButtons.Left)
			{
				boRtn = OnLeftButtonDown(graphics, e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				boRtn = OnRightButtonDown(graphics, e);
			}
			else if (e.Button == MouseButtons.Middle)
			{
				boRtn = OnMiddleButtonDown(graphics, e);
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标弹起消息
		/// </summary>
		/// <param name="graphics">OnMouseUp中的Graphics参数</param>
		/// <param name="e">OnMouseUp中的MouseEventArgs参数</param>
		/// <returns>OnMouseUp消息是否已经完成图形的交互：true/false</returns>
		public bool OnMouseUp(Graphics graphics, MouseEventArgs e)
		{
			// Mirrors OnMouseDown. An up event for another button returns false and leaves
			// m_ptButtonUpPre unchanged.
			bool boRtn = false;

			if (e.Button == MouseButtons.Left)
			{
				boRtn = OnLeftButtonUp(graphics, e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				boRtn = OnRightButtonUp(graphics, e);
			}
			else if (e.Button == MouseButtons.Middle)
			{
				boRtn = OnMiddleButtonUp(graphics, e);
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标移动消息
		/// </summary>
		/// <param name="graphics">OnMouseMove中的Graphics参数</param>
		/// <param name="e">OnMouseMove中的MouseEventArgs参数</param>
		/// <returns>OnMouseMove消息是否已经完成图形的交互：true/false</returns>
		public bool OnMouseMove(Graphics graphics, MouseEventArgs e, Rectangle screenRect)
		{
			// Branches on the current mode and returns true when a graph changed and the caller
			// should repaint. Drag offsets are deltas from m_ptMouseMovePre, which every press
			// handler and the end of this method update, so each event moves a shape only by the
			// distance since the previous event.
			bool boRtn = false;
			Point ptCurrent = e.Location;

			switch (Type)
			{
				case GraphType.LassoTool:
					if (e.Button == MouseButtons.Left)
					{
						// A lasso that is already selected is dragged whole. Otherwise the drag
						// adds outline points to the lasso being drawn.
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptOffset = new Point();

							ptOffset.X = ptCurrent.X - m_ptMouseMovePre.X;
							ptOffset.Y = ptCurrent.Y - m_ptMouseMovePre.Y;

							graphSelect.Move(ptOffset);

							boRtn = true;
						}
						else
						{
							if (m_editGraph != null)
							{
								// Reads the last point, so the lasso must already hold one point;
								// OnLeftButtonDown seeds it when the lasso is created.
								int nLength = m_editGraph.GraphInfo.Points.Count;
								PointF ptF = m_editGraph.GraphInfo.Points[nLength - 1];

								//判断X是否越界
								if (ptCurrent.X < screenRect.Left)
								{
									// The cursor is clamped into screenRect before it becomes a
									// point. For example, with Left 0 and Right 500, a cursor at X
									// 520 adds a point at X 500.
									ptCurrent.X = screenRect.Left;
								}
								else if (ptCurrent.X > screenRect.Right)
								{
									ptCurrent.X = screenRect.Right;
								}

								//判断Y是否越界
								if (ptCurrent.Y < screenRect.Top)
								{
									ptCurrent.Y = screenRect.Top;
								}
								else if (ptCurrent.Y > screenRect.Bottom)
								{
									ptCurrent.Y = screenRect.Bottom;
								}

								// Compares the clamped Point with the last PointF through implicit
								// conversion. This skips repeated points while the cursor is held
								// against a clamped edge.
								if (ptCurrent != ptF)
								{
									m_editGraph.AddPoint(ptCurrent);
									boRtn = true;
								}
							}
						}
					}
					break;
				case GraphType.Polygon:
					// The last point acts as a preview that follows the cursor: it is deleted and
					// re-added at the cursor on each move. A left click appends a point at the
					// same spot, which fixes the old preview as a vertex, and the new last point
					// then becomes the preview. With a single point, nothing is deleted and the
					// preview point is simply added.
					if (m_editGraph != null)
					{
						int nLength = m_editGraph.GraphInfo.Points.Count;
						if (nLength > 1)
						{
							m_editGraph.DeletePoint(nLength - 1);
						}
						m_editGraph.AddPoint(ptCurrent);
						boRtn = true;
					}
					break;
				case GraphType.Quadrant:
					// For the quadrant, a left drag moves the selected graph or adds to the edit
					// graph. Hovering with no button creates the edit graph on demand and keeps it
					// as a single preview point at the cursor.
					if (e.Button == MouseButtons.Left)
					{
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptOffset = new Point();

							ptOffset.X = ptCurrent.X - m_ptMouseMovePre.X;
							ptOffset.Y = ptCurrent.Y - m_ptMouseMovePre.Y;
							graphSelect.Move(ptOffset);

							boRtn = true;
						}
						else
						{
							if (m_editGraph != null)
							{
								m_editGraph.AddPoint(ptCurrent);
								boRtn = true;
							}
						}
					}
					else if (e.Button == MouseButtons.None)
					{
						if (m_editGraph == null)
						{
							// CreateEditGraph also clears the selection, so later left drags in
							// this mode take the edit-graph path instead of moving a graph.
							CreateEditGraph();
						}

						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(ptCurrent);

						boRtn = true;
					}
					break;
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_MOrA:
				case GraphType.Quadrant_Threshold_MAndA:
					// The threshold quadrant types show the one-point preview under the cursor
					// whatever button is held; the click handlers commit it.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);

					boRtn = true;
					break;
				case GraphType.Hinged:
					// Same handling as the quadrant: drag the selection or add to the edit graph,
					// and hover shows a one-point preview.
					if (e.Button == MouseButtons.Left)
					{
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptOffset = new Point();

							ptOffset.X = ptCurrent.X - m_ptMouseMovePre.X;
							ptOffset.Y = ptCurrent.Y - m_ptMouseMovePre.Y;
							graphSelect.Move(ptOffset);

							boRtn = true;
						}
						else
						{
							if (m_editGraph != null)
							{
								m_editGraph.AddPoint(ptCurrent);
								boRtn = true;
							}
						}
					}
					else if (e.Button == MouseButtons.None)
					{
						if (m_editGraph == null)
						{
							CreateEditGraph();
						}

						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(ptCurrent);

						boRtn = true;
					}
					break;
				case GraphType.Vertical:
					// Same handling as the quadrant for the vertical line, with a one-point
					// preview while hovering.
					if (e.Button == MouseButtons.Left)
					{
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptOffset = new Point();

							ptOffset.X = ptCurrent.X - m_ptMouseMovePre.X;
							ptOffset.Y = ptCurrent.Y - m_ptMouseMovePre.Y;
							graphSelect.Move(ptOffset);

							boRtn = true;
						}
						else
						{
							if (m_editGraph != null)
							{
								m_editGraph.AddPoint(ptCurrent);
								boRtn = true;
							}
						}

					}
					else if (e.Button == MouseButtons.None)
					{
						if (m_editGraph == null)
						{
							CreateEditGraph();
						}

						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(ptCurrent);

						boRtn = true;
					}
					break;
				case GraphType.Vertical_Threshold:
				case GraphType.Horizontal_Threshold:
					// Single-point threshold lines follow the cursor as a preview, whatever button
					// state is reported.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);

					boRtn = true;
					break;
				case GraphType.Rectangle:
				case GraphType.Rectangle_ZoomIn:
					// The first corner stays fixed and only the opposite corner follows the
					// cursor. For example, [(10,10),(50,40)] moved to (60,70) becomes
					// [(10,10),(60,70)].
					if (m_editGraph != null)
					{
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							PointF pt = m_editGraph.GraphInfo.Points[0];
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						m_editGraph.AddPoint(ptCurrent);
						boRtn = true;
					}
					break;
				case GraphType.LineSegment:
				case GraphType.LineSegment_ZoomIn:
					if (m_editGraph != null)
					{
						// Points[0] is read before the count check; this is valid because the
						// segment is created with its first point on the left press.
						PointF pt = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						// The second end copies the first end's Y, so the segment stays
						// horizontal. For example, first (30,100) and cursor (90,140) give
						// (90,100).
						PointF ptF = new PointF();
						ptF.X = ptCurrent.X;
						ptF.Y = pt.Y;

						m_editGraph.AddPoint(ptF);
						boRtn = true;
					}
					break;
				case GraphType.Arrow:
					if (m_editGraph != null)
					{
						// Like the segment, but the second point follows the cursor freely on both
						// axes.
						PointF pt = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						m_editGraph.AddPoint(ptCurrent);
						boRtn = true;
					}
					break;
				case GraphType.MoveText:
					if (e.Button == MouseButtons.Left)
					{
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptOffset = new Point();
							// An axis whose cursor coordinate is on or outside the screen border
							// gets a zero offset, so the label stops at the edge while the other
							// axis keeps moving.
							if (ptCurrent.X <= screenRect.Left ||
								ptCurrent.X >= screenRect.Right)
							{
								ptOffset.X = 0;
							}
							else
							{
								ptOffset.X = ptCurrent.X - m_ptMouseMovePre.X;
							}

							if (ptCurrent.Y <= screenRect.Top ||
								ptCurrent.Y >= screenRect.Bottom)
							{
								ptOffset.Y = 0;
							}
							else
							{
								ptOffset.Y = ptCurrent.Y - m_ptMouseMovePre.Y;
							}

							graphSelect.MoveText(ptOffset, graphSelect.IndexNearText);
							boRtn = true;
						}
					}
					break;
				case GraphType.MovePoint:
					if (e.Button == MouseButtons.Left)
					{
						//Graph类没有继承GraphObject类或没有实现相关接口
						//所以在调用IsNearPoint方法时会出现异常，这里需要将获取的Graph对象转化为
						//GraphObject对象来解决调用接口出现的异常
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptCurrentCorrect = new Point();

							// Inflate changes only this by-value copy of screenRect. For example,
							// (0,0,500,400) becomes Left 2 and Right 498, so X is clamped to
							// 2..497.
							screenRect.Inflate(-2, -2);     //缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离

							if (ptCurrent.X < screenRect.Left)
							{
								ptCurrentCorrect.X = screenRect.Left;
							}
							else if (ptCurrent.X > screenRect.Right - 1)
							{
								ptCurrentCorrect.X = screenRect.Right - 1;
							}
							else
							{
								ptCurrentCorrect.X = ptCurrent.X;
							}

							if (ptCurrent.Y < screenRect.Top)
							{
								ptCurrentCorrect.Y = screenRect.Top;
							}
							else if (ptCurrent.Y > screenRect.Bottom - 1)
							{
								ptCurrentCorrect.Y = screenRect.Bottom - 1;
							}
							else
							{
								ptCurrentCorrect.Y = ptCurrent.Y;
							}
							// Moves the vertex that IsNearPoint last recorded, and clears
							// NamePositionUserDefine so the name label is no longer marked as
							// user-placed.
							graphSelect.MovePointNear(ptCurrentCorrect, graphSelect.IndexNearPoint);
							graphSelect.GraphInfo.NamePositionUserDefine = false;
							boRtn = true;
						}
					}
					break;
				case GraphType.MoveEdge:
					if (e.Button == MouseButtons.Left)
					{
						//Graph类没有继承GraphObject类或没有实现相关接口
						//所以在调用IsNearPoint方法时会出现异常，这里需要将获取的Graph对象转化为
						//GraphObject对象来解决调用接口出现的异常
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							Point ptCurrentCorrect = new Point();

							screenRect.Inflate(-2, -2);     //缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离

							if (ptCurrent.X < screenRect.Left)
							{
								ptCurrentCorrect.X = screenRect.Left;
							}
							else if (ptCurrent.X > screenRect.Right - 1)
							{
								ptCurrentCorrect.X = screenRect.Right - 1;
							}
							else
							{
								ptCurrentCorrect.X = ptCurrent.X;
							}

							if (ptCurrent.Y < screenRect.Top)
							{
								ptCurrentCorrect.Y = screenRect.Top;
							}
							else if (ptCurrent.Y > screenRect.Bottom - 1)
							{
								ptCurrentCorrect.Y = screenRect.Bottom - 1;
							}
							else
							{
								ptCurrentCorrect.Y = ptCurrent.Y;
							}

							// Uses IndexNearEdge from the hit test on the press, so the same edge
							// keeps moving even when the cursor leaves it.
							graphSelect.MoveEdgeNear(ptCurrentCorrect, graphSelect.IndexNearEdge);
							graphSelect.GraphInfo.NamePositionUserDefine = false;
							boRtn = true;
						}
					}
					break;
				case GraphType.MoveObject:
					if (e.Button == MouseButtons.Left)
					{
						GraphObject graphSelect = (GraphObject)GetGraphSelected();
						if (graphSelect != null)
						{
							screenRect.Inflate(-2, -2);     //缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离

							// The offset is absolute rather than a delta: it puts Points[0] at the
							// cursor minus the grab offset m_ptMouseDownGraph. For example,
							// Points[0] (100,50), grab (20,10) and cursor (150,90) give offset
							// (30,30). Past an edge, the grabbed spot is pinned to that edge
							// instead.
							Point ptOffset = new Point();
							if (ptCurrent.X <= screenRect.Left)
							{
								ptOffset.X =
									screenRect.Left - ((int)graphSelect.GraphInfo.Points[0].X + m_ptMouseDownGraph.X);
							}
							else if (ptCurrent.X >= screenRect.Right - 1)
							{
								ptOffset.X =
									screenRect.Right - 1 -
									((int)graphSelect.GraphInfo.Points[0].X + m_ptMouseDownGraph.X);
							}
							else
							{
								ptOffset.X =
									ptCurrent.X - m_ptMouseDownGraph.X - (int)graphSelect.GraphInfo.Points[0].X;
							}

							if (ptCurrent.Y <= screenRect.Top)
							{
								ptOffset.Y =
									screenRect.Top - ((int)graphSelect.GraphInfo.Points[0].Y + m_ptMouseDownGraph.Y);
							}
							else if (ptCurrent.Y >= screenRect.Bottom - 1)
							{
								ptOffset.Y =
									screenRect.Bottom - 1 - ((int)graphSelect.GraphInfo.Points[0].Y + m_ptMouseDownGraph.Y);
							}
							else
							{
								ptOffset.Y =
									ptCurrent.Y - m_ptMouseDownGraph.Y - (int)graphSelect.GraphInfo.Points[0].Y;
							}

							graphSelect.Move(ptOffset);
							boRtn = true;
						}
					}
					break;
				case GraphType.Null:
					// Hovering in idle mode only updates the cursor shape. In dynamic visibility
					// mode it also recomputes which graphs show and returns true when any
					// visibility changed.
					if (e.Button == MouseButtons.None)
					{
						//处理图形链表元素
						OnMouseMove_SelectGraph(ptCurrent);
						if (VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
						{
							boRtn = OnMouseMove_DynamicVisibleGraph(ptCurrent);
						}
					}
					break;
				case GraphType.Graph_Scale:
					if ((e.Button == MouseButtons.Left) && m_selectedGraph != null)
					{
						// Clamped like the vertex drag; ChangeGraphArea then reshapes the selected
						// polygon or lasso from the adjusted point.
						Point ptCorrect = new Point();

						screenRect.Inflate(-2, -2);     //缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离
						if (ptCurrent.X < screenRect.Left)
						{
							ptCorrect.X = screenRect.Left;
						}
						else if (ptCurrent.X > screenRect.Right - 1)
						{
							ptCorrect.X = screenRect.Right - 1;
						}
						else
						{
							ptCorrect.X = ptCurrent.X;
						}

						if (ptCurrent.Y < screenRect.Top)
						{
							ptCorrect.Y = screenRect.Top;
						}
						else if (ptCurrent.Y > screenRect.Bottom - 1)
						{
							ptCorrect.Y = screenRect.Bottom - 1;
						}
						else
						{
							ptCorrect.Y = ptCurrent.Y;
						}

						((GraphObject)m_selectedGraph).ChangeGraphArea(ptCorrect);
						m_selectedGraph.GraphInfo.NamePositionUserDefine = false;
						boRtn = true;
					}
					break;
			}

			// Updated for every mode, including ones that did nothing, so the next drag delta is
			// measured from this event.
			m_ptMouseMovePre.X = ptCurrent.X;
			m_ptMouseMovePre.Y = ptCurrent.Y;

			return boRtn;
		}

		/// <summary>
		/// 鼠标离开消息
		/// </summary>
		/// <returns>OnMouseLeave消息是否已经完成图形的交互：true/false</returns>
		public bool OnMouseLeave()
		{
			bool boRtn = false;

			// Only idle dynamic mode reacts: every unselected graph is hidden when the cursor
			// leaves.
			if (Type == GraphType.Null && VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
			{
				boRtn = OnMouseLeave_DynamicVisibleGraph();
			}
			return boRtn;
		}

		/// <summary>
		/// 鼠标移动消息来判断是否选中控件，将处理后的选中结果提交到图形容器中的控件
		/// </summary>
		/// <param name="pt">当前鼠标的位置</param>
		private void OnMouseMove_SelectGraph(Point pt)
		{
			// Chooses the hover cursor for the selected graph using nearly the same order of hit
			// tests as SetGraphType: change area, text, vertex, interior, then addable and
			// non-addable edges. The cursor therefore hints which mode a left press will pick.
			GraphObject graphSelectInOld = (GraphObject)GetGraphSelected();

			if (graphSelectInOld != null)
			{
				//多边形需要截取变化区域
				if (graphSelectInOld.Visible && IsPolygonOrLassoTool(graphSelectInOld)
					&& graphSelectInOld.SelectChangeAreaIndex(pt))
				{
					this.Cursor = graphSelectInOld.Cursor;
					// The change-area index is reset to -1 after this hover test; on a left press
					// SetGraphType runs the test again.
					graphSelectInOld.SelectedChangeAreaIndex = -1;
				}
				//搜索文字
				else if (graphSelectInOld.Visible && graphSelectInOld.IsNearText(pt, nMinDistance))
				{
					this.Cursor = Cursors.Hand;
				}
				//搜索顶点
				else if (graphSelectInOld.Visible && graphSelectInOld.IsNearPoint(pt, nMinDistance))
				{
					// These checks compare exact runtime types, so a subclass of GraphRectangle or
					// GraphLineSegment falls through to the later branches. Rectangle vertex
					// indices other than 0 to 3, and lasso vertices, leave the cursor unchanged.
					if (typeof(GraphRectangle) == graphSelectInOld.GetType())
					{
						switch (graphSelectInOld.IndexNearPoint)
						{
							case 0:
							case 2:
								this.Cursor = Cursors.SizeNWSE;
								break;
							case 1:
							case 3:
								this.Cursor = Cursors.SizeNESW;
								break;
						}
					}
					else if (typeof(GraphLineSegment) == graphSelectInOld.GetType())
					{
						this.Cursor = Cursors.SizeWE;
					}
					else if (!IsLassoTool(graphSelectInOld))
					{
						this.Cursor = Cursors.Cross;
					}
				}
				//搜索图形内部
				else if (graphSelectInOld.Visible && graphSelectInOld.IsPointInGraph(pt))
				{
					this.Cursor = Cursors.SizeAll;
				}
				//搜索可以添加点的边线
				else if (graphSelectInOld.Visible && !IsLassoTool(graphSelectInOld) && graphSelectInOld.IsNearEdge(pt, nMinDistance) && graphSelectInOld.IsCanAdd())
				{
					this.Cursor = Cursors.Hand;
				}
				//搜索不可以添加点的边线
				else if (graphSelectInOld.Visible && graphSelectInOld.IsNearEdge(pt, nMinDistance) && !graphSelectInOld.IsCanAdd())
				{
					if (typeof(GraphLineSegment) == graphSelectInOld.GetType())
					{
						this.Cursor = Cursors.SizeAll;
					}
					else if (typeof(GraphVertical) == graphSelectInOld.GetType())
					{
						this.Cursor = Cursors.SizeWE;
					}
					else if (typeof(GraphQuadrant) == graphSelectInOld.GetType())
					{
						// Quadrant edge 0 gets a left-right cursor and edge 1 an up-down cursor;
						// any other index keeps the previous cursor.
						switch (graphSelectInOld.IndexNearEdge)
						{
							case 0:
								this.Cursor = Cursors.SizeWE;
								break;
							case 1:
								this.Cursor = Cursors.SizeNS;
								break;
						}
					}
					else if (typeof(GraphRectangle) == graphSelectInOld.GetType())
					{
						switch (graphSelectInOld.IndexNearEdge)
						{
							case 0:
							case 2:
								this.Cursor = Cursors.SizeWE;
								break;
							case 1:
							case 3:
								this.Cursor = Cursors.SizeNS;
								break;
						}
					}
					else if (typeof(GraphHingedEx) == graphSelectInOld.GetType())
					{
						this.Cursor = Cursors.Arrow;
					}
					else
					{
						//默认的光标
						this.Cursor = Cursors.Arrow;
					}
				}
				else
				{
					//默认的光标
					this.Cursor = Cursors.Arrow;
				}
			}
			else
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// 鼠标移动消息来判断是否可见，将确定后的“可见”结果提交到图形容器中的控件
		/// </summary>
		/// <param name="pt">当前鼠标的位置</param>
		private bool OnMouseMove_DynamicVisibleGraph(Point pt)
		{
			// A graph is visible when it is selected or when IsGraphVisible accepts the cursor
			// point. The return value is true when any graph's Visible flag changed, which tells
			// the caller to repaint.
			bool boRtn = false;
			bool boVisible = false;

			//遍历图形链表
			for (int i = 0; i < GraphList.Count; i++)
			{
				if (GraphList[i].Select == true)
				{
					boVisible = true;
				}
				else if (GraphList[i].IsGraphVisible(pt))
				{
					boVisible = true;
				}
				else
				{
					boVisible = false;
				}

				//形图形交互的可见性质发生了变化
				if (GraphList[i].Visible != boVisible)
				{
					boRtn = true;
					GraphList[i].Visible = boVisible;
				}
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标移动消息来判断是否可见，将确定后的“可见”结果提交到图形容器中的控件
		/// </summary>
		/// <returns>图形可见性改变了:true/false</returns>
		private bool OnMouseLeave_DynamicVisibleGraph()
		{
			// Like the move variant, but with no cursor point, so only selected graphs stay
			// visible.
			bool boRtn = false;
			bool boVisible = false;

			//遍历图形链表
			for (int i = 0; i < GraphList.Count; i++)
			{
				if (GraphList[i].Select == true)
				{
					boVisible = true;
				}
				else
				{
					boVisible = false;
				}

				//图形交互的可见性质发生了变化
				if (GraphList[i].Visible != boVisible)
				{
					boRtn = true;
					GraphList[i].Visible = boVisible;
				}
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标移动消息来判断是否可见，将确定后的“可见”结果提交到图形容器中的控件
		/// </summary>
		/// <param name="pt">当前鼠标的位置</param>
		private bool OnMouseMove_StaticVisibleGraph(Point pt)
		{
			// Makes every graph visible and returns true only when at least one had been hidden.
			bool boRtn = false;
			bool boVisible = true;

			//遍历图形链表
			for (int i = 0; i < GraphList.Count; i++)
			{
				//图形交互的可见性质发生了变化
				if (GraphList[i].Visible != boVisible)
				{
					boRtn = true;
					GraphList[i].Visible = boVisible;
				}
			}

			return boRtn;
		}

		/// <summary>
		/// 键盘按键按下
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="e"></param>
		/// <param name="screenRect">截取区域与图形交互模块的绘图的Graphics的截取区域一致，在控件交互中实现</param>
		/// <returns></returns>
		public bool OnKeyDown(Graphics graphics, KeyEventArgs e, Rectangle screenRect)
		{
			// Delete and the four arrow keys return true even when nothing is selected, so the
			// caller treats them as handled; any other key returns false.
			if (e.KeyCode == Keys.Delete)
			{
				//删除被选中的图形
				IGraph graphSelect = GetGraphSelected();
				if (graphSelect != null)
				{
					// RemoveGraph detaches the graph and clears the selection field. The deletion
					// notice is sent afterwards, with EditGraph pointing at the removed graph only
					// for the duration of that call.
					RemoveGraph(graphSelect);

					//通知控件某图形被删除
					m_editGraph = graphSelect;
					Notify((int)EnumGraphDelNotify.GraphDeleted);
					m_editGraph = null;

					//改变光标
					this.Cursor = Cursors.Arrow;
				}

				return true;//检查了有效输入
			}
			else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				IGraph graphSelect = GetGraphSelected();
				if (graphSelect != null)
				{
					// Holding Ctrl picks the 1-pixel step instead of the 8-pixel step. A held key
					// repeats OnKeyDown, so each repeat moves the graph one more step.
					StartTrimmingGraph(e.KeyCode, e.Control, graphSelect, screenRect);
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Releasing an arrow key ends the trimming run. Other keys return false.
		/// </summary>
		public bool OnKeyUp(Graphics graphics, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down
				|| e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				EndTrimmingGraph();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Vertical lines ignore up and down. For the other types, the mode is set directly on
		/// nType, bypassing the Type setter, so OnMouseMove and OnLeftButtonUp treat the graph as
		/// being moved. Vertical lines move their edge, quadrants move edge one for left and right
		/// and edge two for up and down, hinged gates move a point, and any other type moves as a
		/// whole.
		/// </summary>
		private void StartTrimmingGraph(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect)
		{
			if (IsInvalidKeyOperator(keyCode, graph))
			{
				return;
			}

			if (graph.GraphInfo.Type == GraphType.Vertical)
			{
				nType = GraphType.MoveEdge;
				DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, (int)GraphVertical.EnumGraphPointIndex.InGraphPoint);
			}
			else if (graph.GraphInfo.Type == GraphType.Quadrant)
			{
				nType = GraphType.MoveEdge;
				if (keyCode == Keys.Left || keyCode == Keys.Right)
				{
					DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, (int)GraphQuadrant.EnumGraphPointIndex.EdgePointOne);
				}
				else if (keyCode == Keys.Up || keyCode == Keys.Down)
				{
					DoMoveEdgeHandle(keyCode, isCtrlTrimming, graph, screenRect, (int)GraphQuadrant.EnumGraphPointIndex.EdgePointTwo);
				}
			}
			else if (graph.GraphInfo.Type == GraphType.Hinged)
			{
				nType = GraphType.MovePoint;
				DoMovePointHandle(keyCode, isCtrlTrimming, graph, screenRect, (int)GraphHingedEx.EnumGraphPointIndex.InGraphPoint);
			} 
			else
			{
				nType = GraphType.MoveObject;
				DoMoveGraphObjectHandle(keyCode, isCtrlTrimming, graph, screenRect);
			}
		}

		/// <summary>
		/// 结束截取图形对象，同时如果图形被移动，那么向具体的返回外部通知
		/// (通知可以为：当选择图形对象并操作键盘上的方向键时，这时会通知IGraphContainer接口中的方法)
		/// </summary>
		private void EndTrimmingGraph()
		{
			// Whatever mode StartTrimmingGraph switched to, releasing an arrow key returns the
			// interaction to the idle Null mode when a graph was being trimmed.
			if (GetGraphSelected() != null || m_DicPointIndexAndPointInfo.Count > 0)
			{
				nType = GraphType.Null;
			}

			//比较IGraph对象坐标是否发生改变（上下左右键改变时）
			if (m_DicPointIndexAndPointInfo.Count > 0)
			{
				// Compares the point recorded on the first key repeat with the same index now. A
				// move of at least 1 on either axis sends one GraphModified notice for the whole
				// press; for example, a recorded (100,50) that is now (108,50) notifies.
				var graphSelect = (GraphObject) GetGraphSelected();
				if (graphSelect != null)
				{
					//Dictionary不属于链表范畴，通过Linq转为数组后再取[0]
					int selectPointIndex = m_DicPointIndexAndPointInfo.Keys.ToArray()[0];
					PointF selectPointInfo = m_DicPointIndexAndPointInfo.Values.ToArray()[0];

					//图形对象最少拥有一个顶点
					if (graphSelect.GraphInfo.Points.Count > selectPointIndex)
					{
						PointF pt = graphSelect.GraphInfo.Points[selectPointIndex];

						//x,y一边能通知，就通知
						if (Math.Abs(selectPointInfo.X - pt.X) >= 1 || Math.Abs(selectPointInfo.Y - pt.Y) >= 1)
						{
							//图形对象发生了改变
							m_editGraph = graphSelect;
							// Interpolation points are recomputed before the notice, so handlers
							// see the updated geometry.
							graphSelect.CalcInterpolationPoint();
							graphSelect.Notify((int)EnumGraphNotify.GraphModified);

							m_editGraph = null;
						}
					}
				}
			}

			//截取结束后，清空字典实例
			m_DicPointIndexAndPointInfo.Clear();
		}

		/// <summary>
		/// Only a vertical line with up or down is rejected; every other key and type combination
		/// is allowed.
		/// </summary>
		private bool IsInvalidKeyOperator(Keys keyCode, IGraph graph)
		{
			bool isInvalid = false;

			if (graph.GraphInfo.Type == GraphType.Vertical)
			{
				//无操作方向
				if (keyCode == Keys.Up || keyCode == Keys.Down)
				{
					isInvalid = true;
				}
			}

			return isInvalid;
		}

		/// <summary>
		/// 截取 移动指定顶点操作
		/// </summary>
		/// <param name="index">指定顶点索引</param>
		private void DoMovePointHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect, int index)
		{
			// The target is Points[0] shifted by one step whatever index is moved, truncated to
			// int and clamped inside the shrunk screen rectangle.
			PointF referencePointInfo = GenernatePointOfMovePoint(isCtrlTrimming, graph, keyCode);
			Point destPointInfo = new Point((int) referencePointInfo.X, (int)referencePointInfo.Y);

			// A graph that is not a GraphObject gives null here and is left unmoved, although its
			// point may already have been recorded for EndTrimmingGraph.
			var graphSelect = graph as GraphObject;//这是一个安全值转型
			if (graphSelect != null)
			{
				Point ptCurrentCorrect = this.CheckPointBoundary(screenRect, destPointInfo);
				graphSelect.MovePointNear(ptCurrentCorrect, index);
				graphSelect.GraphInfo.NamePositionUserDefine = false;
			}
		}

		/// <summary>
		/// Clamps the point into screenRect shrunk by 2 pixels per side; for example, (0,0,500,400)
		/// gives X 2..497 and Y 2..397. The caller's rectangle is a struct copy and stays
		/// unchanged.
		/// </summary>
		private Point CheckPointBoundary(Rectangle screenRect, Point pt)
		{
			Point ptCurrentCorrect = new Point();

			screenRect.Inflate(-2, -2);//缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离

			if (pt.X < screenRect.Left)
			{
				ptCurrentCorrect.X = screenRect.Left;
			}
			else if (pt.X > screenRect.Right - 1)
			{
				ptCurrentCorrect.X = screenRect.Right - 1;
			}
			else
			{
				ptCurrentCorrect.X = pt.X;
			}

			if (pt.Y < screenRect.Top)
			{
				ptCurrentCorrect.Y = screenRect.Top;
			}
			else if (pt.Y > screenRect.Bottom - 1)
			{
				ptCurrentCorrect.Y = screenRect.Bottom - 1;
			}
			else
			{
				ptCurrentCorrect.Y = pt.Y;
			}
			return ptCurrentCorrect;
		}

		/// <summary>
		/// 截取 移动指定边线操作
		/// </summary>
		/// <param name="indexEdge">边线索引</param>
		private void DoMoveEdgeHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect, int indexEdge)
		{
			// Same flow as DoMovePointHandle, but moves the edge with the given index through
			// MoveEdgeNear.
			PointF referencePointInfo =  GeneratePointOfMoveEdge(isCtrlTrimming, graph, keyCode);
			Point destPointInfo = new Point((int) referencePointInfo.X, (int)referencePointInfo.Y);

			var graphSelect = graph as GraphObject;//这是一个安全值转型
			if (graphSelect != null)
			{
				Point ptCurrentCorrect = this.CheckPointBoundary(screenRect, destPointInfo);
				graphSelect.MoveEdgeNear(ptCurrentCorrect, indexEdge);
				graphSelect.GraphInfo.NamePositionUserDefine = false;
			}
		}

		/// <summary>
		/// 截取 移动整个图形操作
		/// </summary>
		/// <param name="graph">取出的Graph实例</param>
		private void DoMoveGraphObjectHandle(Keys keyCode, bool isCtrlTrimming, IGraph graph, Rectangle screenRect)
		{
			// The offset on the pressed key's axis is the target minus the reference point; the
			// other axis stays 0. When the target passes the shrunk border, the offset pins the
			// reference point to the border instead. For example, with an 8 step, reference X 5
			// and Left 2, a Left key gives a target of -3, so the offset is 2 - 5 = -3.
			PointF referencePoint;
			PointF destPoint = GeneratePointOfMoveObject(isCtrlTrimming, graph, keyCode, out referencePoint);
			Point destPointInfo = new Point((int) Math.Round(destPoint.X), (int) Math.Round(destPoint.Y));

			var graphSelect = graph as GraphObject;//这是一个安全值转型
			if (graphSelect != null)
			{
				Point ptOffset = new Point();
				screenRect.Inflate(-2, -2);//缩减2个像素，主要是为了弥补Dispay显示编号时的坐标偏离
				// The X tests use < and >= while the Y tests use <= and >=, so the two axes switch
				// to pinning at slightly different distances from the border.
				if (destPointInfo.X < screenRect.Left && keyCode == Keys.Left)
				{
					ptOffset.X = screenRect.Left - (int)Math.Round(referencePoint.X);
				}
				else if (destPointInfo.X >= screenRect.Right - 1 && keyCode == Keys.Right)
				{
					ptOffset.X = screenRect.Right - 1 - (int)Math.Round(referencePoint.X);
				}
				else if (keyCode == Keys.Left || keyCode == Keys.Right)
				{
					ptOffset.X = destPointInfo.X - (int)Math.Round(referencePoint.X);
				}

				if (destPointInfo.Y <= screenRect.Top && keyCode == Keys.Up)
				{
					ptOffset.Y =
						screenRect.Top - (int)Math.Round(referencePoint.Y);
				}
				else if (destPointInfo.Y >= screenRect.Bottom - 1 && keyCode == Keys.Down)
				{
					ptOffset.Y =
						screenRect.Bottom - 1 - (int)Math.Round(referencePoint.Y);
				}
				else if (keyCode == Keys.Up || keyCode == Keys.Down)
				{
					ptOffset.Y =
						destPointInfo.Y - (int)Math.Round(referencePoint.Y);
				}

				graphSelect.Move(ptOffset);
			}
		}

		/// <summary>
		/// 在移动整个 图形对象时计算的原点
		/// </summary>
		/// <param name="isCtrlTrimming"></param>
		/// <param name="graph"></param>
		/// <param name="keyCode"></param>
		/// <returns></returns>
		private PointF GeneratePointOfMoveObject(bool isCtrlTrimming, IGraph graph, Keys keyCode, out PointF referPoint)
		{
			//优先确定选择参考点
			PointF referencePoint = FindMoveObjectFitablePoint(keyCode, graph);
			// The reference point is returned through the out parameter so the caller can turn the
			// shifted copy back into an offset.
			referPoint = referencePoint;

			PointF movePoint = new PointF(referencePoint.X, referencePoint.Y);

			if (isCtrlTrimming)
			{
				if (keyCode == Keys.Up)
				{
					movePoint.Y -= m_TrimmingWithCtrlKeyOffset;
				}
				else if (keyCode == Keys.Down)
				{
					movePoint.Y += m_TrimmingWithCtrlKeyOffset;
				}
				else if (keyCode == Keys.Left)
				{
					movePoint.X -= m_TrimmingWithCtrlKeyOffset;
				}
				else if (keyCode == Keys.Right)
				{
					movePoint.X += m_TrimmingWithCtrlKeyOffset;
				}
			}
			else
			{
				if (keyCode == Keys.Up)
				{
					movePoint.Y -= m_TrimmingOffset;
				}
				else if (keyCode == Keys.Down)
				{
					movePoint.Y += m_TrimmingOffset;
				}
				else if (keyCode == Keys.Left)
				{
					movePoint.X -= m_TrimmingOffset;
				}
				else if (keyCode == Keys.Right)
				{
					movePoint.X += m_TrimmingOffset;
				}
			}

			return movePoint;
		}

		private PointF FindMoveObjectFitablePoint(Keys keyCode, IGraph graph)
		{
			// Chooses a reference point from the graph's points: the greatest Y for Up, the
			// smallest Y for Down, the greatest X for Left and the smallest X for Right; on ties
			// the earliest index wins. Points[0] is read first, so the graph must have at least
			// one point.
			PointF[] pointArray = graph.GraphInfo.Points.ToArray();
			PointF fitablePointF = pointArray[0];
			int selectIndex = 0;

			switch (keyCode)
			{
				case Keys.Up:
					for (int index = 0; index < pointArray.Length; index++)
					{
						PointF iteratorItem = pointArray[index]; 
						if (iteratorItem.Y > fitablePointF.Y)
						{
							fitablePointF = iteratorItem;
							selectIndex = index;
						}
					}
					break;
				case Keys.Down:
					for (int index = 0; index < pointArray.Length; index++)
					{
						PointF iteratorItem = pointArray[index]; 
						if (iteratorItem.Y < fitablePointF.Y)
						{
							fitablePointF = iteratorItem;
							selectIndex = index;
						}
					}
					break;
				case Keys.Left:
					for (int index = 0; index < pointArray.Length; index++)
					{
						PointF iteratorItem = pointArray[index]; 
						if (iteratorItem.X > fitablePointF.X)
						{
							fitablePointF = iteratorItem;
							selectIndex = index;
						}
					}
					break;
				case Keys.Right:
					for (int index = 0; index < pointArray.Length; index++)
					{
						PointF iteratorItem = pointArray[index]; 
						if (iteratorItem.X < fitablePointF.X)
						{
							fitablePointF = iteratorItem;
							selectIndex = index;
						}
					}
					break;
			}

			if (m_DicPointIndexAndPointInfo.Count == 0)
			{
				// Only the first repeat of a key press records a point, so EndTrimmingGraph
				// compares with the position before the whole press, not the previous step.
				m_DicPointIndexAndPointInfo.Add(selectIndex, fitablePointF);
			}

			return fitablePointF;
		}

		private PointF GeneratePointOfMoveEdge(bool isCtrlTrimming, IGraph graph, Keys keyCode)
		{
			// Edge moves always record and step from Points[0] at index 0. Types other than
			// Vertical and Quadrant get the point back unshifted.
			PointF pointF = graph.GraphInfo.Points[0];
			if (m_DicPointIndexAndPointInfo.Count == 0)
			{
				m_DicPointIndexAndPointInfo.Add(0, pointF);
			}

			PointF movePoint = new PointF(pointF.X, pointF.Y);

			//是否存在组合键ctrl与键盘上的方向键组合操作
			long trimmingOffset = isCtrlTrimming ? m_TrimmingWithCtrlKeyOffset : (long)m_TrimmingOffset;

			if (graph.GraphInfo.Type == GraphType.Vertical)
			{
				if (keyCode == Keys.Left)
				{
					movePoint.X -= trimmingOffset;
				}
				else if (keyCode == Keys.Right)
				{
					movePoint.X += trimmingOffset;
				}
			}
			else if (graph.GraphInfo.Type == GraphType.Quadrant)
			{
				if (keyCode == Keys.Up)
				{
					movePoint.Y -= trimmingOffset;
				}
				else if (keyCode == Keys.Down)
				{
					movePoint.Y += trimmingOffset;
				}
				else if (keyCode == Keys.Left)
				{
					movePoint.X -= trimmingOffset;
				}
				else if (keyCode == Keys.Right)
				{
					movePoint.X += trimmingOffset;
				}
			}

			return movePoint;
		}

		private PointF GenernatePointOfMovePoint(bool isCtrlTrimming, IGraph graph, Keys keyCode)
		{
			// Uses Points[0] as the reference for hinged point moves and records it under index 0
			// for the end-of-press comparison.
			PointF pointF = graph.GraphInfo.Points[0];
			if (m_DicPointIndexAndPointInfo.Count == 0)
			{
				//集合中第一个元素设计为选中的Graph
				m_DicPointIndexAndPointInfo.Add(0, pointF);
			}

			PointF movePoint = new PointF(pointF.X, pointF.Y);

			//是否存在组合键ctrl与键盘上的方向键组合操作
			long trimmingOffset = isCtrlTrimming ? m_TrimmingWithCtrlKeyOffset : (long)m_TrimmingOffset;

			if (keyCode == Keys.Up)
			{
				movePoint.Y -= trimmingOffset;
			}
			else if (keyCode == Keys.Down)
			{
				movePoint.Y += trimmingOffset;
			}
			else if (keyCode == Keys.Left)
			{
				movePoint.X -= trimmingOffset;
			}
			else if (keyCode == Keys.Right)
			{
				movePoint.X += trimmingOffset;
			}
			return movePoint;
		}

		/// <summary>
		/// 鼠标左键按下
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnLeftButtonDown(Graphics graphics, MouseEventArgs e)
		{
			// Branches on nType and returns true when the click was used here. The positions
			// stored at the end feed the drag deltas, the double-click checks and the MoveText
			// comparison.
			bool boRtn = false;
			Point ptCurrent = e.Location;

			//重置是否可以取消图形绘制的标志，该变量是解决当图形No选中切换到有选中时，标志位被Reset到false的错误操作
			m_CanCancelDrawGraph = false;

			switch (nType)
			{
				//线套索
				case GraphType.LassoTool:
					// The first press creates the lasso and seeds it with the cursor point if it
					// accepts points. A later press while a lasso is being drawn commits it once
					// it has at least three points.
					if (m_editGraph == null)
					{
						CreateEditGraph();
						if (m_editGraph.IsCanAdd())
						{
							m_editGraph.AddPoint(ptCurrent);
							boRtn = true;
						}
					}
					else
					{
						if (m_editGraph.GraphInfo.Points.Count >= 3)
						{
							AddGraph(m_editGraph);
							m_TimeStamp.Modify();
							nType = GraphType.Null;
							Notify((int)EnumGraphCreationNotify.GraphCreated);
							m_editGraph = null;
							boRtn = true;
						}
					}
					break;


				//自动线段
				case GraphType.AutoLineSegment:
					// The click point is sent out with GateScaleParameterGetted, and whatever
					// ListPoints holds after that Notify call returns becomes the new graph's
					// points. The graph is committed at once, hidden, with the mode back to Null.
					var msgAutoLine = new Msg_GetAutoGate_DefaultGraphParameter();
					msgAutoLine.CentroidPoint = ptCurrent;
					//基准点，但自动线段可能需要基准斜率，以碎片化方式获取，来设置
					Notify((int)EnumGraphCreationNotify.GateScaleParameterGetted, msgAutoLine);
					m_editGraph = (GraphObject)GraphFactory.CreateInstance(GraphType.AutoLineSegment);	//需要让Graph继承通用接口来实现。
					SetGraphSelected(null);
					foreach (var pt in msgAutoLine.ListPoints)
					{
						m_editGraph.AddPoint(pt);
					}
					boRtn = true;
					m_editGraph.Visible = false;
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					boRtn = true;
					break;


				//自动多边形
				case GraphType.AutoPolygon:
					var msgPolygon = new Msg_GetAutoGate_DefaultGraphParameter();
					msgPolygon.CentroidPoint = ptCurrent;
					//基准点
					Notify((int)EnumGraphCreationNotify.GateScaleParameterGetted, msgPolygon);
					m_editGraph = (GraphObject)GraphFactory.CreateInstance(GraphType.AutoPolygon);	//需要让Graph继承通用接口来实现。
					SetGraphSelected(null);
					foreach (var pt in msgPolygon.ListPoints)
					{
						m_editGraph.AddPoint(pt);
					}
					// The automatic polygon also recomputes its interpolation points before it is
					// committed; AddGraph does the same again.
					m_editGraph.CalcInterpolationPoint();
					boRtn = true;
					m_editGraph.Visible = false;
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					boRtn = true;
					break;


				//多边形
				case GraphType.Polygon:
					// A single click appends a point unless it repeats the previous press
					// position. A double click closes a polygon of more than three points and
					// drops its last point. For example, [A,B,M] plus the first click P of a
					// double click gives [A,B,M,P], and the second click removes P and commits
					// [A,B,M].
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					//绘制多边形时使用
					if (e.Clicks == 1)
					{
						//增加是与操作，保证当m_bAddPoint 为真时，代码会执行計算是否需要增加点
						//这个标志位，主要是为了解决点击一次鼠标左键会添加一次点的错误
						//该标志位，为了修复一个问题
						m_bAddPoint = false;

						//改正鼠标左键点击连续两次坐标相差1像素时，导致闭合多边形回到起点的错误
						if (m_editGraph.IsCanAdd() && ptCurrent != m_ptButtonDownPre)
						{
							m_editGraph.AddPoint(ptCurrent);
							m_bAddPoint = true;
							boRtn = true;
						}
					}
					else
					{
						if (m_editGraph.GraphInfo.Points.Count > 3)
						{
							//改正没有添加过边界点时，直接双击将多边形闭包的组合操作
							if (m_bAddPoint ||
								m_editGraph.GraphInfo.Points[m_editGraph.GraphInfo.Points.Count - 2] == ptCurrent)
							{
								//删除第二次点击（因为是双击不需要）的冗余点
								m_editGraph.DeletePoint(m_editGraph.GraphInfo.Points.Count - 1);
								AddGraph(m_editGraph);
								m_TimeStamp.Modify();
								nType = GraphType.Null;
								Notify((int)EnumGraphCreationNotify.GraphCreated);
								m_editGraph = null;
								boRtn = true;
							}
						}
					}
					break;

				//象限
				case GraphType.Quadrant:
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_MAndA:
				case GraphType.Quadrant_Threshold_MOrA:
					// Quadrant-family gates are committed on one click with a single point at the
					// cursor.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					break;

				//铰链门
				case GraphType.Hinged:
					// Builds five points: the click as centre, and left, right, top and bottom
					// points 3 pixels inside the clip bounds. For example, clip 0..400 by 0..300
					// and a click at (120,80) give (120,80),(3,80),(397,80),(120,3),(120,297).
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					RectangleF rect = graphics.VisibleClipBounds;
					PointF pt1 = ptCurrent;
					m_editGraph.AddPoint(pt1);		//中心点
					PointF pt2 = new PointF(rect.Left + 3, ptCurrent.Y);
					m_editGraph.AddPoint(pt2);		//最左边
					PointF pt3 = new PointF(rect.Right - 3, ptCurrent.Y);
					m_editGraph.AddPoint(pt3);		//最右边
					PointF pt4 = new PointF(ptCurrent.X, rect.Top + 3);
					m_editGraph.AddPoint(pt4);		//最上边
					PointF pt5 = new PointF(ptCurrent.X, rect.Bottom - 3);
					m_editGraph.AddPoint(pt5);		//最下边
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					break;

				//垂线 双向阈值门
				case GraphType.Vertical:
				case GraphType.Vertical_Threshold:
				case GraphType.Horizontal_Threshold:
					// Line gates are also committed on one click with a single point.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					break;

				//矩形
				case GraphType.Rectangle:
				case GraphType.Rectangle_ZoomIn:
					// The first press seeds a corner. A second press finishes the rectangle, which
					// happens when the first press was released without a drag. ConstructData
					// needs a GraphRectangle for both rectangle types.
					if (m_editGraph == null)
					{
						CreateEditGraph();
						m_editGraph.AddPoint(ptCurrent);
						boRtn = true;
					}
					else
					{
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							PointF pt = m_editGraph.GraphInfo.Points[0];
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						m_editGraph.AddPoint(ptCurrent);
						((GraphRectangle)m_editGraph).ConstructData();

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}

					break;


				//线段
				case GraphType.LineSegment:
				case GraphType.LineSegment_ZoomIn:
					// IsDrawing stays true from the first end until AddGraph clears it on commit.
					if (m_editGraph == null)
					{
						CreateEditGraph();
						m_editGraph.AddPoint(ptCurrent);
						boRtn = true;

						var graphLineSegment = (GraphLineSegment) m_editGraph;
						graphLineSegment.IsDrawing = true;
					}
					else
					{
						PointF pt = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						PointF ptF = new PointF();
						ptF.X = ptCurrent.X;
						ptF.Y = pt.Y;

						m_editGraph.AddPoint(ptF);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;

						boRtn = true;
					}
					break;

				//箭头
				case GraphType.Arrow:
					// Every left press restarts the arrow at the cursor with one point; the
					// matching button release commits it.
					if (m_editGraph == null)
					{
						CreateEditGraph();
						m_editGraph.AddPoint(ptCurrent);
					}
					else
					{
						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(ptCurrent);
					}
					boRtn = true;
					break;

				//选择图形后点击操作
				case GraphType.Null:
				//移动顶点
				case GraphType.MovePoint:
				//移动边线
				case GraphType.MoveEdge:
				//移动整个图形
				case GraphType.MoveObject:
				//移动文字区域
				case GraphType.MoveText:
					{
						//先保存图形交互类中选择的图形对象状态
						IGraph graph = GetGraphSelected();
						// A clone taken before any change lets OnLeftButtonUp tell through
						// CoordinateIsEqual whether the drag really moved the graph.
						if (graph != null)
						{
							m_MoveGraphWhenMouseDown = graph.Clone();
						}

						// SetGraphType may switch nType to a move mode, or deselect and set graph
						// to null. In the null case the same click then searches for another graph
						// under the cursor.
						this.SetGraphType(graphics, ref boRtn, ref ptCurrent, ref graph);

						if (graph == null)
						{
							//搜索可以选择的图形对象
							IGraph graphSelect = SearchGraphNear(ptCurrent);
							if (graphSelect == null)
							{
								graphSelect = SearchGraphIn(ptCurrent);
							}

							//选择图形链表元素
							if (graphSelect != null)
							{
								SetGraphSelected(graphSelect);
								boRtn = true;
							}
						}
						else
						{
							// Stores where inside the graph the press landed, relative to
							// Points[0]. For example, Points[0] (100,50) and a click at (120,60)
							// give (20,10), which the MoveObject drag uses.
							m_ptMouseDownGraph.X = ptCurrent.X - (int)graph.GraphInfo.Points[0].X;
							m_ptMouseDownGraph.Y = ptCurrent.Y - (int)graph.GraphInfo.Points[0].Y;
						}
					}
					break;
			}

			m_ptButtonDownPre.X = ptCurrent.X;
			m_ptButtonDownPre.Y = ptCurrent.Y;

			m_ptMouseMovePre.X = ptCurrent.X;
			m_ptMouseMovePre.Y = ptCurrent.Y;

			return boRtn;
		}

		//根据选择的图形实例改变图形交互的操作方式状态
		private void SetGraphType(Graphics graphics, ref Boolean bFlag, ref Point pt, ref IGraph graphSelect)
		{
			// Picks the edit mode from the first hit-test that passes on the selected graph:
			// change area, text, vertex (except lasso), interior, addable edge (except lasso),
			// then non-addable edge. A click that hits none of them deselects the graph.
			if (graphSelect != null)
			{
				//截取多边形的变化区域
				if (IsPolygonOrLassoTool(graphSelect) &&
					((GraphObject)graphSelect).SelectChangeAreaIndex(pt))
				{
					nType = GraphType.Graph_Scale;
				}
				//搜索文字
				else if (graphSelect.IsNearText(pt, nMinDistance))
				{
					nType = GraphType.MoveText;
				}
				//搜索顶点
				else if (!IsLassoTool(graphSelect) && graphSelect.IsNearPoint(pt, nMinDistance))
				{
					nType = GraphType.MovePoint;
				}
				//搜索图形内部
				else if (graphSelect.IsPointInGraph(pt))
				{
					nType = GraphType.MoveObject;
				}
				//搜索可以添加点的边线
				else if (!IsLassoTool(graphSelect) && graphSelect.IsNearEdge(pt, nMinDistance) && graphSelect.IsCanAdd())
				{
					// Inserts a vertex on the edge and then switches to MovePoint, so the same
					// drag moves the new vertex.
					nType = GraphType.AddPoint;
					graphSelect.AddPointNear(pt, graphSelect.IndexNearPoint);
					nType = GraphType.MovePoint;

					//假如仍在原图形绘制模式下，添加surface点后，还在该模式，光标无法响应更新
					Cursor = Cursors.Cross;
					bFlag = true;
				}
				//搜索不可以添加点的边线
				else if (graphSelect.IsNearEdge(pt, nMinDistance) && !graphSelect.IsCanAdd())
				{
					//一维门 && 可以移动整个图形
					if (graphSelect.GetType() == typeof(GraphLineSegment))
					{
						nType = GraphType.MoveObject;
					}
					//垂线 && 不可以移动图形区域
					else if (graphSelect.GetType() == typeof(GraphVertical))
					{
						nType = GraphType.MoveEdge;
					}
					//象限 && 不可以移动图形区域
					else if (graphSelect.GetType() == typeof(GraphQuadrant))
					{
						nType = GraphType.MoveEdge;
					}
					//矩形 && 不可以移动图形区域
					else if (graphSelect.GetType() == typeof(GraphRectangle))
					{
						nType = GraphType.MoveEdge;
					}
				}
				else
				{
					// Clears the selection and the caller's reference, and sets the result flag so
					// the caller repaints.
					SetGraphSelected(null);
					bFlag = true;
					graphSelect = null;
				}
			}
		}

		/// <summary>
		/// 鼠标左键弹起
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnLeftButtonUp(Graphics graphics, MouseEventArgs e)
		{
			bool boRtn = false;
			Point ptCurrent = e.Location;
			// Stored before the switch so the MoveText case can compare press and release
			// positions.
			m_ptButtonUpPre.X = ptCurrent.X;
			m_ptButtonUpPre.Y = ptCurrent.Y;

			switch (Type)
			{

				//线套索
				case GraphType.LassoTool:
					// A dragged lasso with at least three points is committed. Any other release,
					// including one with no lasso, aborts creation with AbortCreateGate and drops
					// the shape.
					if (m_editGraph != null &&
						m_ptButtonDownPre != ptCurrent
						&& m_editGraph.GraphInfo.Points.Count >= 3)
					{
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					else
					{
						nType = GraphType.Null;
						Notify((int)InformationNotify.AbortCreateGate);
						m_editGraph = null;
						boRtn = true;
					}
					break;
				//多边形
				case GraphType.Polygon:
					// Polygons are built only on presses, so the release does nothing.
					break;
				//矩形
				case GraphType.Rectangle:
					// A drag sets the opposite corner and commits. A release at the press position
					// keeps the rectangle open for a second press.
					if (m_editGraph != null &&
						m_ptButtonDownPre != ptCurrent)
					{
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							PointF selectPt = m_editGraph.GraphInfo.Points[0];
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(selectPt);
						}

						m_editGraph.AddPoint(ptCurrent);
						((GraphRectangle)m_editGraph).ConstructData();

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						nType = GraphType.Null;
						m_editGraph = null;
						boRtn = true;
					}
					break;
				//矩形-放大
				case GraphType.Rectangle_ZoomIn:
					// Unlike Rectangle, nType is not reset here, so the next press starts another
					// zoom rectangle.
					if (m_editGraph != null &&
						m_ptButtonDownPre != ptCurrent)
					{
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							PointF pt = m_editGraph.GraphInfo.Points[0];
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						m_editGraph.AddPoint(ptCurrent);
						((GraphRectangle)m_editGraph).ConstructData();

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					break;
				//线段
				case GraphType.LineSegment:	//鼠标左键弹起，添加下一个端点
					if (m_editGraph != null && m_ptButtonDownPre != ptCurrent)
					{
						// Same horizontal rule as the move preview: the second end takes the first
						// end's Y.
						PointF pt = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						PointF ptF = new PointF();
						ptF.X = ptCurrent.X;
						ptF.Y = pt.Y;

						m_editGraph.AddPoint(ptF);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					break;
				//线段-放大
				case GraphType.LineSegment_ZoomIn:	//鼠标左键弹起，添加下一个端点
					// As with zoom rectangles, the mode stays LineSegment_ZoomIn after the commit.
					if (m_editGraph != null && m_ptButtonDownPre != ptCurrent)
					{
						PointF pt = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						PointF ptF = new PointF();
						ptF.X = ptCurrent.X;
						ptF.Y = pt.Y;

						m_editGraph.AddPoint(ptF);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					break;
				//箭头
				case GraphType.Arrow:
					// A dragged arrow is committed with its start point and the release point. A
					// release with no drag drops the arrow. In both cases the mode stays Arrow.
					if (m_editGraph != null &&
						m_ptButtonDownPre != ptCurrent)
					{
						PointF pt1 = m_editGraph.GraphInfo.Points[0];
						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(pt1);
						m_editGraph.AddPoint(ptCurrent);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					else
					{
						m_editGraph = null;
						boRtn = true;
					}

					break;

				//正常状态（未选择图形时）
				case GraphType.Null:
					break;

				/*****移动图形*****/
				case GraphType.MoveEdge:
				case GraphType.MoveObject:
					// Ends the drag and sends a GraphModified notice only when the coordinates
					// differ from the clone taken on the press.
					nType = GraphType.Null;
					boRtn = true;
					GraphObject graphSelect = (GraphObject)GetGraphSelected();
					if ((graphSelect != null)
						&& (m_MoveGraphWhenMouseDown != null)
						&& !m_MoveGraphWhenMouseDown.CoordinateIsEqual(graphSelect))
					{
						m_editGraph = graphSelect;
						graphSelect.CalcInterpolationPoint();
						graphSelect.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					break;
				//移动指定顶点
				case GraphType.MovePoint:
					nType = GraphType.Null;
					boRtn = true;
					//Graph类没有继承GraphObject类或没有实现相关接口
					//所以在调用IsNearPoint方法时会出现异常，这里需要将获取的Graph对象转化为
					//GraphObject对象来解决调用接口出现的异常
					GraphObject graphSelectMove = (GraphObject)GetGraphSelected();
					if ((graphSelectMove != null)
						&& (m_MoveGraphWhenMouseDown != null)
						&& !m_MoveGraphWhenMouseDown.CoordinateIsEqual(graphSelectMove))
					{
						m_editGraph = graphSelectMove;
						graphSelectMove.CalcInterpolationPoint();
						graphSelectMove.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					break;
				//移动文字
				case GraphType.MoveText:
					// For labels, a move is detected by comparing press and release positions
					// rather than by comparing coordinates.
					nType = GraphType.Null;
					boRtn = true;

					GraphObject graphSelectMoveText = (GraphObject)GetGraphSelected();
					if ((graphSelectMoveText != null) &&
						m_ptButtonDownPre != m_ptButtonUpPre)
					{
						m_editGraph = graphSelectMoveText;
						graphSelectMoveText.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					break;

				//缩放
				case GraphType.Graph_Scale:
					// The notice goes out through this object's Notify rather than the graph's,
					// after the change-area index is cleared and interpolation points are
					// recomputed.
					if (m_selectedGraph != null)
					{
						m_editGraph = m_selectedGraph;

						((GraphObject)m_selectedGraph).SelectedChangeAreaIndex = -1;
						m_selectedGraph.CalcInterpolationPoint();

						nType = GraphType.Null;
						Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					else
					{
						nType = GraphType.Null;
					}
					break;
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标右键按下
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnRightButtonDown(Graphics graphics, MouseEventArgs e)
		{
			// Right presses finish shapes or end moves. In idle mode they delete a vertex near the
			// cursor.
			bool boRtn = false;
			Point ptCurrent = e.Location;

			switch (Type)
			{
				//多边形
				case GraphType.Polygon:		//鼠标右键按下，结束多边形创建，相比多边形少了一个坐标点
				case GraphType.LassoTool:
					// With two points, a right press adds the cursor point. With three, it commits
					// when the cursor has moved and the shape accepts points. With more, it drops
					// a trailing point equal to the cursor's neighbour, then commits. Without a
					// shape it aborts with AbortCreateGate.
					if (m_editGraph != null)
					{
						if (m_editGraph.GraphInfo.Points.Count == 2)
						{
							if (ptCurrent != m_ptButtonDownPre)
							{
								m_editGraph.AddPoint(ptCurrent);
							}
						}
						else if (m_editGraph.GraphInfo.Points.Count == 3)
						{
							if (ptCurrent != m_ptButtonDownPre && m_editGraph.IsCanAdd())
							{
								AddGraph(m_editGraph);
								m_TimeStamp.Modify();
								nType = GraphType.Null;
								Notify((int)EnumGraphCreationNotify.GraphCreated);
								m_editGraph = null;
							}
						}
						else if (m_editGraph.GraphInfo.Points.Count > 3)
						{
							bool boAdd = false;
							if (ptCurrent == m_editGraph.GraphInfo.Points[m_editGraph.GraphInfo.Points.Count - 2])
							{
								m_editGraph.DeletePoint(m_editGraph.GraphInfo.Points.Count - 1);
								boAdd = true;
							}
							else if (m_editGraph.IsCanAdd())
							{
								boAdd = true;
							}

							if (boAdd)
							{
								AddGraph(m_editGraph);
								m_TimeStamp.Modify();
								nType = GraphType.Null;
								Notify((int)EnumGraphCreationNotify.GraphCreated);
								m_editGraph = null;
							}
						}

						boRtn = true;
					}
					else
					{
						nType = GraphType.Null;
						Notify((int)InformationNotify.AbortCreateGate);
					}
					break;
				//象限
				case GraphType.Quadrant:
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_MAndA:
				case GraphType.Quadrant_Threshold_MOrA:
					// Right clicks commit quadrant-family gates exactly as left clicks do.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;

					break;
				//铰链门
				case GraphType.Hinged:
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					// Same five-point construction as the left-click hinged case.
					m_editGraph.RemoveAllPoint();
					RectangleF rect = graphics.VisibleClipBounds;
					PointF pt1 = ptCurrent;
					m_editGraph.AddPoint(pt1);		//中心点
					PointF pt2 = new PointF(rect.Left + 3, ptCurrent.Y);
					m_editGraph.AddPoint(pt2);		//最左边
					PointF pt3 = new PointF(rect.Right - 3, ptCurrent.Y);
					m_editGraph.AddPoint(pt3);		//最右边
					PointF pt4 = new PointF(ptCurrent.X, rect.Top + 3);
					m_editGraph.AddPoint(pt4);		//最上边
					PointF pt5 = new PointF(ptCurrent.X, rect.Bottom - 3);
					m_editGraph.AddPoint(pt5);		//最下边
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;
					break;
				//垂线
				case GraphType.Vertical:
				case GraphType.Vertical_Threshold:
				case GraphType.Horizontal_Threshold:
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);
					boRtn = true;

					//添加到链表中
					AddGraph(m_editGraph);
					m_TimeStamp.Modify();
					nType = GraphType.Null;
					Notify((int)EnumGraphCreationNotify.GraphCreated);
					m_editGraph = null;

					break;
				//矩形
				case GraphType.Rectangle:
				case GraphType.Rectangle_ZoomIn:
					// A right press commits a rectangle that is being drawn, using the cursor as
					// the opposite corner.
					if (m_editGraph != null)
					{
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							PointF pt = m_editGraph.GraphInfo.Points[0];
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(pt);
						}

						m_editGraph.AddPoint(ptCurrent);
						((GraphRectangle)m_editGraph).ConstructData();

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}

					break;
				//线段
				case GraphType.LineSegment:
				case GraphType.LineSegment_ZoomIn:
					// Commits the segment with the horizontal rule; unlike the left release, this
					// also resets the zoom variant to Null.
					if (m_editGraph != null)
					{
						PointF firstPoint = m_editGraph.GraphInfo.Points[0];
						if (m_editGraph.GraphInfo.Points.Count >= 2)
						{
							m_editGraph.RemoveAllPoint();
							m_editGraph.AddPoint(firstPoint);
						}

						PointF secondPtF = new PointF();
						secondPtF.X = ptCurrent.X;
						secondPtF.Y = firstPoint.Y;

						m_editGraph.AddPoint(secondPtF);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						nType = GraphType.Null;
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}

					break;
				//箭头:
				case GraphType.Arrow:
					// A right press starts an arrow at the cursor; OnRightButtonUp commits it.
					if (m_editGraph == null)
					{
						CreateEditGraph();
					}

					m_editGraph.RemoveAllPoint();
					m_editGraph.AddPoint(ptCurrent);
					boRtn = true;

					break;
				case GraphType.MoveEdge:
				case GraphType.MoveObject:
					// Ends the drag and notifies when the cursor is not at the last press
					// position.
					nType = GraphType.Null; 
					boRtn = true;

					GraphObject graphSelect = (GraphObject)GetGraphSelected();
					if ((graphSelect != null)
						&& (m_ptButtonDownPre != ptCurrent))
					{
						m_editGraph = graphSelect;
						graphSelect.CalcInterpolationPoint();
						graphSelect.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					break;
				//移动指定顶点
				case GraphType.MovePoint:
					nType = GraphType.Null; 
					boRtn = true;
					//Graph类没有继承GraphObject类或没有实现相关接口
					//所以在调用IsNearPoint方法时会出现异常，这里需要将获取的Graph对象转化为
					//GraphObject对象来解决调用接口出现的异常
					GraphObject graphSelectMove = (GraphObject)GetGraphSelected();
					// Notifies whenever a graph is selected, whether or not the vertex moved.
					if (graphSelectMove != null)
					{
						m_editGraph = graphSelectMove;
						graphSelectMove.CalcInterpolationPoint();
						graphSelectMove.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}

					break;
				//移动文字
				case GraphType.MoveText:
					nType = GraphType.Null; 
					boRtn = true;
					GraphObject graphSelectMoveText = (GraphObject)GetGraphSelected();
					if ((graphSelectMoveText != null) &&
						(m_ptButtonDownPre != ptCurrent))
					{
						m_editGraph = graphSelectMoveText;
						graphSelectMoveText.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}

					break;
				//缩放
				case GraphType.Graph_Scale:
					if (m_selectedGraph != null)
					{
						m_editGraph = m_selectedGraph;

						//清空
						((GraphObject)m_selectedGraph).SelectedChangeAreaIndex = -1;
						m_selectedGraph.CalcInterpolationPoint();

						nType = GraphType.Null;
						Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					else
					{
						nType = GraphType.Null;
					}
					break;
				//选择图形后点击操作
				case GraphType.Null:
					// Deletes the vertex near the cursor only if the graph allows deleting and
					// that vertex may be removed, then sends GraphModified.
					GraphObject graphSelect1 = (GraphObject)GetGraphSelected();
					if ((graphSelect1 != null)
						&& (graphSelect1.IsNearPoint(ptCurrent, nMinDistance))
						&& (graphSelect1.IsCanDelete())
						&& (graphSelect1.IsPointCanDelete(graphSelect1.IndexNearPoint)))
					{
						graphSelect1.DelPointNear(graphSelect1.IndexNearPoint);
						boRtn = true;

						m_editGraph = graphSelect1;
						graphSelect1.Notify((int) EnumGraphNotify.GraphModified);
						m_editGraph = null;
					}
					break;
			}

			// Updated for every mode, so the next press and drag compare against this right click.
			m_ptButtonDownPre.X = ptCurrent.X;
			m_ptButtonDownPre.Y = ptCurrent.Y;

			m_ptMouseMovePre.X = ptCurrent.X;
			m_ptMouseMovePre.Y = ptCurrent.Y;

			return boRtn;
		}

		/// <summary>
		/// 鼠标右键弹起
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnRightButtonUp(Graphics graphics, MouseEventArgs e)
		{
			bool boRtn = false;
			Point ptCurrent = e.Location;
			m_ptButtonUpPre.X = ptCurrent.X;
			m_ptButtonUpPre.Y = ptCurrent.Y;

			// Only the arrow acts on right release: it commits whatever the drag distance, and the
			// mode stays Arrow. Every other mode returns false.
			switch (Type)
			{
				//箭头
				case GraphType.Arrow:
					if (m_editGraph != null)
					{
						PointF pt1 = m_editGraph.GraphInfo.Points[0];
						m_editGraph.RemoveAllPoint();
						m_editGraph.AddPoint(pt1);
						m_editGraph.AddPoint(ptCurrent);

						//添加到链表中
						AddGraph(m_editGraph);
						m_TimeStamp.Modify();
						Notify((int)EnumGraphCreationNotify.GraphCreated);
						m_editGraph = null;
						boRtn = true;
					}
					else
					{
						m_editGraph = null;
						boRtn = true;
					}

					break;
				//正常状态（未选择图形时）
				case GraphType.Null:
					break;
				//矩形
				case GraphType.Rectangle:
					break;
				//多边形
				case GraphType.Polygon:
					break;
				//象限
				case GraphType.Quadrant:
					break;
				//线段
				case GraphType.LineSegment:
					break;
				//线套索
				case GraphType.LassoTool:
					break;
				//垂线
				case GraphType.Vertical:
					break;
				//移动指定顶点
				case GraphType.MovePoint:
					break;
				//移动边线
				case GraphType.MoveEdge:
					break;
				//移动图形
				case GraphType.MoveObject:
					break;
				//移动文字
				case GraphType.MoveText:
					break;
				//增加点
				case GraphType.AddPoint:
					break;
				//矩形-放大
				case GraphType.Rectangle_ZoomIn:
					break;
				//线段-放大
				case GraphType.LineSegment_ZoomIn:
					break;
				//缩放
				case GraphType.Graph_Scale:
					break;
				//铰链门
				case GraphType.Hinged:
					break;
				//垂线阈值门
				case GraphType.Vertical_Threshold:
					break;
				//水平线阈值门
				case GraphType.Horizontal_Threshold:
					break;
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_MAndA:
				case GraphType.Quadrant_Threshold_MOrA:
					break;
			}

			return boRtn;
		}

		/// <summary>
		/// 鼠标中键按下
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnMiddleButtonDown(Graphics graphics, MouseEventArgs e)
		{
			// No mode acts on a middle press. Its only effect is to reset the stored press and
			// move positions that later drags and press-release comparisons use.
			bool boRtn = false;
			Point ptCurrent = e.Location;

			switch (Type)
			{
				//正常状态（未选择图形时）
				case GraphType.Null:
					break;
				//矩形
				case GraphType.Rectangle:
					break;
				//多边形
				case GraphType.Polygon:
					break;
				//象限
				case GraphType.Quadrant:
					break;
				//线段
				case GraphType.LineSegment:
					break;
				//线套索
				case GraphType.LassoTool:
					break;
				//垂线
				case GraphType.Vertical:
					break;
				//移动指定顶点
				case GraphType.MovePoint:
					break;
				//移动边线
				case GraphType.MoveEdge:
					break;
				//移动图形
				case GraphType.MoveObject:
					break;
				//移动文字
				case GraphType.MoveText:
					break;
				//增加点
				case GraphType.AddPoint:
					break;
				//矩形-放大
				case GraphType.Rectangle_ZoomIn:
					break;
				//线段-放大
				case GraphType.LineSegment_ZoomIn:
					break;
				//缩放
				case GraphType.Graph_Scale:
					break;
				//铰链门
				case GraphType.Hinged:
					break;
				//垂线阈值门
				case GraphType.Vertical_Threshold:
					break;
				//水平线阈值门
				case GraphType.Horizontal_Threshold:
					break;
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_MAndA:
				case GraphType.Quadrant_Threshold_MOrA:
					break;
				case GraphType.Arrow:
					break;
			}

			m_ptButtonDownPre.X = ptCurrent.X;
			m_ptButtonDownPre.Y = ptCurrent.Y;

			m_ptMouseMovePre.X = ptCurrent.X;
			m_ptMouseMovePre.Y = ptCurrent.Y;

			return boRtn;
		}

		/// <summary>
		/// 鼠标中键弹起
		/// </summary>
		/// <param name="e">鼠标消息来源</param>
		/// <returns>图形控制点击控件是否已经完成图形无须进行控件鼠标默认响应：true/false</returns>
		protected bool OnMiddleButtonUp(Graphics graphics, MouseEventArgs e)
		{
			// Only records the release position; no mode acts and the result is always false.
			bool boRtn = false;
			Point ptCurrent = e.Location;
			m_ptButtonUpPre.X = ptCurrent.X;
			m_ptButtonUpPre.Y = ptCurrent.Y;

			switch (Type)
			{
				//正常状态（未选择图形时）
				case GraphType.Null:
					break;
				//矩形
				case GraphType.Rectangle:
					break;
				//多边形
				case GraphType.Polygon:
					break;
				//象限
				case GraphType.Quadrant:
					break;
				//线段
				case GraphType.LineSegment:
					break;
				//线套索
				case GraphType.LassoTool:
					break;
				//垂线
				case GraphType.Vertical:
					break;
				//移动指定顶点
				case GraphType.MovePoint:
					break;
				//移动边线
				case GraphType.MoveEdge:
					break;
				//移动图形
				case GraphType.MoveObject:
					break;
				//移动文字
				case GraphType.MoveText:
					break;
				//增加点
				case GraphType.AddPoint:
					break;
				//矩形-放大
				case GraphType.Rectangle_ZoomIn:
					break;
				//线段-放大
				case GraphType.LineSegment_ZoomIn:
					break;
				//缩放
				case GraphType.Graph_Scale:
					break;
				//铰链门
				case GraphType.Hinged:
					break;
				//垂线阈值门
				case GraphType.Vertical_Threshold:
					break;
				//水平线阈值门
				case GraphType.Horizontal_Threshold:
					break;
				case GraphType.Quadrant_Threshold_Or:
				case GraphType.Quadrant_Threshold_And:
				case GraphType.Quadrant_Threshold_AAndM:
				case GraphType.Quadrant_Threshold_AOrM:
				case GraphType.Quadrant_Threshold_MAndA:
				case GraphType.Quadrant_Threshold_MOrA:
					break;
				case GraphType.Arrow:
					break;
			}

			return boRtn;
		}

		/// <summary>
		/// 从图形交互类中删除指定图形
		/// 1.图形交互类解除订阅指定的控件(不处理容器中的图形控件）
		/// 2.图形自动从链表中移除
		/// 3.设置被选中的图形为null
		/// </summary>
		/// <param name="graph">指向删除的图形对象指针</param>
		public void RemoveGraph(IGraph graph)
		{
			// Detaches this interactor from the graph and removes the graph from the list.
			// m_selectedGraph is cleared even when another graph was the selection, without
			// changing any graph's Select flag.
			lock (m_ObjSync)
			{
				if (graph != null)
				{
					((ISubject)graph).Detach(this);
					m_GraphList.Remove(graph);
					m_selectedGraph = null;
					m_TimeStamp.Modify();
				}
			}
		}

		/// <summary>
		/// 添加指定的图形到图形交互类中(含订阅图形对象类）
		/// </summary>
		/// <param name="graph">指向添加的图形对象指针</param>
		public void AddGraph(IGraph graph)
		{
			// Recomputes interpolation, appends the graph, clears the selection and attaches this
			// interactor so the graph's messages reach Update. Segments have IsDrawing turned off.
			// There is no duplicate check, so adding the same graph twice lists it twice.
			lock (m_ObjSync)
			{
				if (graph != null)
				{
					graph.CalcInterpolationPoint();
					m_GraphList.Add(graph);

					SetGraphSelected(null);

					((ISubject)graph).Attach(this);

					if (graph is GraphLineSegment)
					{
						GraphLineSegment graphLineSegment = (GraphLineSegment)graph;
						graphLineSegment.IsDrawing = false;
					}

					m_TimeStamp.Modify();
				}
			}
		}

		//内部处理的被订阅的控件的触发消息
		//触发消息会导致图形交互类触发通知消息大体分为
		//1.选择图形类的消息
		//2.编辑图形类的消息
		//控件自身消息：图形编辑和选择的控件重新做一下默认刷新
		/// <summary>
		/// 响应被订阅的控件的触发消息处理相应触发消息通知到外部(含处理空间不同状态和选择编辑等业务消息）
		/// </summary>
		/// <param name="subject">事件源订阅的控件对象指针（在实现时与控件么有任何关系）</param>
		/// <param name="nMsgNotify">触发的消息类型</param>
		/// <param name="parameter">被订阅控件的触发消息携带的额外参数</param>
		public void Update(object subject, int nMsgNotify, object parameter)
		{
			// Every message from an attached graph is passed on unchanged with its parameter; the
			// subject argument is not passed along.
			Notify(nMsgNotify, parameter);
		}

		/// <summary>
		/// 更新当前GraphList类型中Graph的可见模式
		/// </summary>
		public void UpdateGraphVisibleMode()
		{
			// Selected graphs always show. The others show in static mode and are hidden in
			// dynamic mode until hover logic reveals them.
			bool boVisible = true;
			if (VisibleMode == EnumVisibleMode.VisibleMode_Dynamic)
			{
				boVisible = false;
			}

			//遍历图形链表
			for (int i = 0; i < GraphList.Count; i++)
			{
				if (GraphList[i].Select == true)
				{
					GraphList[i].Visible = true;
				}
				else
				{
					GraphList[i].Visible = boVisible;
				}
			}
		}

		/// <summary>
		/// 克隆一个不同地址空间的图形交互类
		/// 克隆方法一定只是对数据的简单
		/// 克隆后的图形交互类清除所有状态标志信息(对于信号处理和事件驱动的系统而言,状态复位很重要)
		/// 克隆后的图形容器的所有对象都是进行新的构造
		/// 1.图形对象是通过调用其Clone方法实现构造
		/// </summary>
		/// <returns>clone成功返回新对象,否则返回null</returns>
		public object Clone()
		{
			//克隆当前图形交互类的内容
			GraphInteract pInteract = new GraphInteract();

			//生成图形交互类中的图形链表
			for (int i = 0; i < m_GraphList.Count; i++)
			{
				//添加副本图形到图形交互类(会自动处理订阅链表)
				IGraph pGraph = m_GraphList[i].Clone();
				// Each graph is cloned, given the same GraphRef and added through AddGraph, so the
				// copy is attached to the new interactor. Selection, the graph being drawn and
				// stored positions start empty. Mode fields such as Type and VisibleMode are
				// static and therefore shared.
				pGraph.GraphRef = m_GraphList[i].GraphRef;      //克隆引用关系
				pInteract.AddGraph(pGraph);
			}

			//返回克隆的图形交互类
			return pInteract;

		}

		//取消当前绘图的保持状态但是有状态切换
		public bool CancelGraphDrawingWithOutStatusChange(Graphics graphics)
		{
			// Drops the graph being drawn but puts back the mode that CancelGraphDrawing reset, so
			// the user can start the same kind of shape again.
			bool boRtn = false;

			GraphType graphType = nType;

			if (CancelGraphDrawing(graphics) == true)
			{
				boRtn = true;
			}

			nType = graphType;

			return boRtn;
		}

		/// <summary>
		/// 取消当前绘图
		/// </summary>
		/// <param name="graphics">取消传入的画布上的操作</param>
		/// <returns>取消了正在编辑的图形返回：true; 否则返回: false</returns>
		public bool CancelGraphDrawing(Graphics graphics)
		{
			// Returns true only when a graph being drawn was dropped. In the prepared state, the
			// mode is reset to Null but false is returned. With a selection and nothing being
			// drawn, nothing changes.
			if (GetGraphSelected() != null)
			{
				if (m_editGraph != null)
				{
					//清除
					nType = GraphType.Null;

					//释放编辑图形指针
					m_editGraph = null;
					return true;
				}
			}
			else
			{
				if (m_editGraph != null)
				{
					//清除
					nType = GraphType.Null;

					//释放编辑图形指针
					m_editGraph = null;

					return true;
				}

				if (IsPrepareGraphDrawing())
				{
					//清除
					nType = GraphType.Null;

					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// 设置当前被选中的图形
		/// </summary>
		/// <param name="graph">被选中的图形指针</param>
		public void SetGraphSelected(IGraph graph)
		{
			// Clears the old graph's Select flag before setting the new one, so as far as this
			// method goes at most one graph is flagged. Passing null just deselects.
			if (m_selectedGraph == graph)
			{
				return;
			}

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
		/// 创建编辑中的图形
		/// </summary>
		private void CreateEditGraph()
		{
			// Builds the graph for the current nType and clears the selection, so later move
			// events take the edit-graph branches instead of dragging a selected graph.
			m_editGraph = (GraphObject)GraphFactory.CreateInstance(nType);
			SetGraphSelected(null);
		}
		//#endregion
		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 绘制图形控件文字层区域
		/// </summary>
		/// <param name="graphics">绘制图形控件区域的Graphics实例</param>
		public void DrawView(Graphics graphics)
		{
			// Runs under m_ObjSync but without a try block, so an exception from one graph stops
			// the pass and reaches the caller.
			lock (m_ObjSync)
			{
				//绘制图形链表元素的关联信息
				for (int i = 0; i < GraphList.Count; i++)
				{
					//绘制图形引用关系
					GraphList[i].DrawView(graphics);
				}
			}
		}

		/// <summary>
		/// 根据图元（Graph）引用查找指定的IGraph图元实例
		/// </summary>
		/// <param name="graphRef">指向需要搜索的IGraph指针实例（切分门元素是特有属性）</param>
		/// <returns>找到的图元实例:IGraph；未找到:null</returns>
		public IGraph FindGraphByGraphRef(IGraph graphRef)
		{
			// Returns the first graph whose GraphRef is the same reference as the argument,
			// searched under the lock; it returns null when no graph matches.
			IGraph findGraph = null;

			lock (m_ObjSync)
			{
				for (int i = 0; i < GraphList.Count; i++)
				{
					if (GraphList[i].GraphRef == graphRef)
					{
						findGraph = GraphList[i];
						break;
					}
				}
			}

			return findGraph;
		}

		/// <summary>
		/// 判断当前是否在绘制图形
		/// </summary>
		/// <returns>正在绘制:true;未绘制:false</returns>
		public bool IsGraphDrawing()
		{
			// True from the first point of a shape until it is committed or cancelled, and also
			// while a handler briefly points m_editGraph at a graph for a notice.
			if (m_editGraph != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 当前图形交互类是否处于预备图形绘制状态
		/// </summary>
		/// <returns>真，预备绘制</returns>
		public bool IsPrepareGraphDrawing()
		{
			// True when a drawing mode is chosen but no shape has started. The list matches the
			// types for which the Type setter enables CanCancelDrawGraph, plus both zoom types.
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
				if (m_editGraph == null)
				{
					return true;
				}
			}

			return false;
		}

		//是否是多边形或线套索
		private bool IsPolygonOrLassoTool(IGraph graph)
		{
			// Uses as-casts, so subclasses also count; the cursor code's typeof comparisons match
			// exact types only.
			return (graph as GraphLassoTool != null) || (graph as GraphPolygon != null);
		}

		//是否是线套索
		private bool IsLassoTool(IGraph graph)
		{
			return graph as GraphLassoTool != null;
		}

		#region 快捷访问属性封装

		/// <summary>
		/// 静态交互控件是否可以取消绘图
		/// </summary>
		public bool CanCancelDrawGraph
		{
			// Static, so the flag is shared by every instance. OnLeftButtonDown clears it on every
			// left press.
			get { return m_CanCancelDrawGraph; }
			set
			{
				m_CanCancelDrawGraph = value;
			}
		}

		/// <summary>
		/// 标识绘图控件显示类型是否发生变化
		/// </summary>
		public bool TypeJustChanged
		{
			// Static like the other mode flags, so a change made through one instance is seen by
			// all.
			get { return m_TypeJustChanged; }
			set { m_TypeJustChanged = value; }
		}

		#endregion
	}
}
