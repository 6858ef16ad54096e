/*
 * Holds the data every shape draws from: points, type, colour, label infos and icon. Setters and
 * DeepCopy/ShallowCopy bump a change stamp through Modify so other code can notice edits. The
 * class is serializable, but the stamp is excluded and rebuilt after loading. Label accessors take
 * an index and fall back to fixed defaults when it is outside the label count. PointsCopy copies
 * only geometry, ShallowCopy only appearance, and DeepCopy both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DORLAFEN_Patterns.TimeStamp;

namespace ZalriVel
{
  #region GraphInfo
  [Serializable]
  public class GraphInfo
  {
    protected List<PointF> m_ListPoint;
    /// <summary>
    /// Number of trailing points GetInterpolationPoints returns; 0 means all points.
    /// </summary>
    protected int m_PointCountInterpolation;
    protected GraphType m_Type;
    protected Color m_graphColor;
    protected GraphTextInfo[] m_GraphTextInfos;
    protected bool m_bUserDefineNamePosition;
    /// <summary>
    /// Label count used by every index check below; ConstructText and the copy methods set it
    /// together with the array.
    /// </summary>
    protected int m_nGraphTextCount;


    protected PointF m_PercentOfWordGraph;
    protected PointF m_PercentOfWordText;

    public PointF PercentOfWordGraph
    {
      get { return m_PercentOfWordGraph; }
      set { m_PercentOfWordGraph = value; }
    }

    public PointF PercentOfWordText
    {
      get { return m_PercentOfWordText; }
      set { m_PercentOfWordText = value; }
    }

    /// <summary>
    /// 更改判定TimeStamp
    /// </summary>
    [NonSerialized]
    private TimeStamp m_TimeStamp;
    /// <summary>
    /// A NonSerialized field is left null by deserialization, so the stamp is recreated here before
    /// any setter calls Modify on it.
    /// </summary>
    [OnDeserialized]
    void OnDeserialized(StreamingContext context)
    {
      m_TimeStamp = new TimeStamp();
    }

    public TimeStamp TimeStamp
    {
      get { return m_TimeStamp; }
      set { m_TimeStamp = value; }
    }

    public GraphTextInfo[] GraphTextInfos
    {
      get { return m_GraphTextInfos; }

      set { m_GraphTextInfos = value; }
    }

    public GraphIconType IconType { get; set; }

    static Dictionary<GraphIconType, Image> m_DicIconTypeToImage;
    static GraphInfo()
    {
      m_DicIconTypeToImage = new Dictionary<GraphIconType, Image>();
      m_DicIconTypeToImage[GraphIconType.Null] = null;
      m_DicIconTypeToImage[GraphIconType.AutoGate] = Resources.Auto_Gate;
      m_DicIconTypeToImage[GraphIconType.End] = null;
    }

    /// <summary>
    /// This is a dictionary lookup, so an icon type missing from the map throws
    /// KeyNotFoundException rather than returning null.
    /// </summary>
    public static Image GetImageByIconType(GraphIconType iconType)
    {
      return m_DicIconTypeToImage[iconType];
    }
    #region 图形信息构造函数
    public GraphInfo()
    {
      m_ListPoint = new List<PointF>();
      m_PointCountInterpolation = 0;
      m_Type = GraphType.Null;

      m_Type = GraphType.Null;
      // Starts with one label; shapes that need more, such as the vertical divider, call
      // ConstructText.
      m_nGraphTextCount = 1;
      m_graphColor = Color.Black;
      m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
      m_GraphTextInfos[0] = new GraphTextInfo();
      m_bUserDefineNamePosition = false;
      IconType = GraphIconType.Null;

      m_TimeStamp = new TimeStamp();
    }
    #endregion

    #region 图形信息拷贝函数
    /// <summary>
    /// Copies the geometry and shifts the label by the same vertical amount the graph moves.
    /// Example: a source PercentOfWordGraph.Y of 0.6 against an own value of 0.4 gives a delta of
    /// 0.2, so PercentOfWordText.Y grows by 0.2. It does not bump the stamp.
    /// </summary>
    public virtual void PointsCopy(GraphInfo graphInfo)
    {
      float fDeltaY = graphInfo.PercentOfWordGraph.Y - m_PercentOfWordGraph.Y;
      // A new list, so later edits to one shape's points do not affect the other.
      m_ListPoint = new List<PointF>(graphInfo.m_ListPoint);
      m_PointCountInterpolation = graphInfo.m_PointCountInterpolation;

      m_PercentOfWordGraph = graphInfo.PercentOfWordGraph;
      m_PercentOfWordText.Y += fDeltaY;
    }
    public virtual void DeepCopy(GraphInfo graphInfo)
    {
      m_ListPoint = new List<PointF>(graphInfo.m_ListPoint);
      m_PointCountInterpolation = graphInfo.m_PointCountInterpolation;

      m_Type = graphInfo.m_Type;
      m_graphColor = graphInfo.m_graphColor;
      m_bUserDefineNamePosition = graphInfo.m_bUserDefineNamePosition;
      // The label array is reallocated only when the count differs; otherwise the existing label
      // objects are overwritten in place.
      if (m_nGraphTextCount != graphInfo.m_nGraphTextCount)
      {
        m_nGraphTextCount = graphInfo.m_nGraphTextCount;
        m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
      }

      for (int i = 0; i < graphInfo.m_nGraphTextCount; ++i)
      {
        if (m_GraphTextInfos[i] == null)
          m_GraphTextInfos[i] = new GraphTextInfo();
        m_GraphTextInfos[i].DeepCopy(graphInfo.m_GraphTextInfos[i]);
      }
      m_PercentOfWordGraph = graphInfo.PercentOfWordGraph;
      m_PercentOfWordText = graphInfo.PercentOfWordText;
      IconType = graphInfo.IconType;
      m_TimeStamp.Modify();
    }

    /// <summary>
    /// Copies appearance only (colour, labels, icon), leaving points, type and name-position mode
    /// untouched.
    /// </summary>
    public virtual void ShallowCopy(GraphInfo graphInfo)
    {
      m_graphColor = graphInfo.m_graphColor;
      if (m_nGraphTextCount != graphInfo.m_nGraphTextCount)
      {
        m_nGraphTextCount = graphInfo.m_nGraphTextCount;
        m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
      }
      for (int i = 0; i < graphInfo.m_nGraphTextCount; ++i)
      {
        if (m_GraphTextInfos[i] == null)
          m_GraphTextInfos[i] = new GraphTextInfo();
        m_GraphTextInfos[i].ShallowCopy(graphInfo.m_GraphTextInfos[i]);
      }
      IconType = graphInfo.IconType;
      m_TimeStamp.Modify();
    }
    #endregion

    #region 属性

    #region 图形属性
    public GraphType Type
    {
      get { return m_Type; }
      set
      {
        m_Type = value;
        m_TimeStamp.Modify();
      }
    }
    #endregion

    #region 坐标点
    /// <summary>
    /// 图形上的下标处理
    /// </summary>
    public List<PointF> Points
    {
      get { return m_ListPoint; }
      set
      {
        m_ListPoint = value;
        m_TimeStamp.Modify();
      }
    }

    public int PointCountInterpolation
    {
      get { return m_PointCountInterpolation; }
      set { m_PointCountInterpolation = value; }
    }
    #endregion

    #region 颜色
    public Color GraphColor
    {
      get { return m_graphColor; }
      set
      {
        // Alpha 0 is replaced with full opacity so the shape stays visible. Example: ARGB
        // (0,255,0,0) becomes opaque red.
        if (value.A == 0)
          m_graphColor = Color.FromArgb(value.R, value.G, value.B);
        else
          m_graphColor = value;
        m_TimeStamp.Modify();
      }
    }

    /// <summary>
    /// Out-of-range indexes are ignored by the setters, while the getters return fallbacks: black,
    /// a placeholder string, a new Arial 10 font, or the origin.
    /// </summary>
    public virtual void SetGraphTextColor(Color color, int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
      {
        m_GraphTextInfos[index].TextRealColor = color;
        m_TimeStamp.Modify();
      }
    }

    public virtual Color GetGraphTextColor(int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
        return m_GraphTextInfos[index].TextRealColor;
      return Color.Black;
    }
    #endregion

    #region 图形文本
    public virtual void SetGraphText(String strGraphName, int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
      {
        m_GraphTextInfos[index].TextName = strGraphName;
        m_TimeStamp.Modify();
      }
    }
    public virtual String GetGraphText(int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
        return m_GraphTextInfos[index].TextName;
      return "NoFindIndexTextName";
    }

    public virtual void SetGraphTextAppend(String strAppend, int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
      {
        m_GraphTextInfos[index].TextAppend = strAppend;
      }
    }
    public virtual String GetGraphTextAppend(int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
        return m_GraphTextInfos[index].TextAppend;
      return "NoFindIndexTextAppend";
    }

    public bool NamePositionUserDefine
    {
      set
      {
        m_bUserDefineNamePosition = value;
        m_TimeStamp.Modify();
      }
      get
      {
        return m_bUserDefineNamePosition;
      }
    }

    public virtual void SetGraphTextPosition(int index, PointF ptPosition)
    {
      if (index < m_nGraphTextCount && index >= 0)
      {
        RectangleF rectText = m_GraphTextInfos[index].TextRectangle;
        // Writes only when the location changes, keeping the rectangle's size; the stamp is not
        // bumped.
        if (rectText.Location != ptPosition)
        {
          rectText.Location = ptPosition;
          m_GraphTextInfos[index].TextRectangle = rectText;
        }
      }
    }

    public virtual PointF GetGraphTextPosition(int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
        return m_GraphTextInfos[index].TextRectangle.Location;
      return new Point(0, 0);
    }
    #endregion

    #region 图形字体

    public virtual Font GetGraphTextFont(int index)
    {
      if (index < m_nGraphTextCount && index >= 0)
        return m_GraphTextInfos[index].TextFont;
      return new Font("Arial", 10.0f);
    }

    public virtual void SetGraphTextFont(int index, Font textFont)
    {
      if (index < m_nGraphTextCount && index >= 0)
      {
        m_GraphTextInfos[index].TextFont = textFont;
        m_TimeStamp.Modify();
      }
    }
    #endregion

    #region 文本个数
    public int GraphTextCount
    {
      get { return m_nGraphTextCount; }
      set
      {
        // A count past the array adds fresh labels after the existing ones.
        int nOldCount = m_GraphTextInfos.Length;
        if (value > nOldCount)
        {
          Array.Resize(ref m_GraphTextInfos, value);
          for (int i = nOldCount; i < value; ++i)
          {
            m_GraphTextInfos[i] = new GraphTextInfo();
          }
        }
        m_nGraphTextCount = value;
        m_TimeStamp.Modify();
      }
    }

    /// <summary>
    /// Replaces the label array with nCount fresh label infos, discarding existing text, fonts and
    /// positions.
    /// </summary>
    public void ConstructText(int nCount)
    {
      m_nGraphTextCount = nCount;
      m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
      for (int i = 0; i < m_nGraphTextCount; ++i)
      {
        m_GraphTextInfos[i] = new GraphTextInfo();
      }
    }
    #endregion

    public List<PointF> GetInterpolationPoints()
    {
      List<PointF> pts = new List<PointF>();
      int nCount = Points.Count;
      int nStart = 0;
      // Example: 5 points with PointCountInterpolation 2 give nStart 3, so the last two points are
      // returned; a value of 0 returns all five.
      if (m_PointCountInterpolation != 0)
        nStart = Math.Max(0, nCount - m_PointCountInterpolation);
      for (int i = nStart; i < nCount; ++i)
        pts.Add(Points[i]);

      return pts;
    }
    #endregion
  }
  #endregion
}
