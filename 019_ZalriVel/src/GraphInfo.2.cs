/*
 * Holds the serializable data of one shape: its points, type, colour, an array of text labels,
 * icon type and label placement ratios. Setters that change visible state call Modify on a time
 * stamp object. That time stamp is not serialized, so OnDeserialized rebuilds it. DeepCopy and
 * ShallowCopy pull another instance's values into this one and differ in which fields they take.
 * Per-label accessors check their index against m_nGraphTextCount and return fixed fallback values
 * when it is out of range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace ZalriVel
{
    // Picture Information
    [Serializable]
    public class GraphInfo
    {
        // Graph Icon Name - Picture
        private static Dictionary<GraphIconType, Image> m_DicIconTypeToImage;
        /// <summary>
        /// Runs once before the class is first used. Only Null, AutoGate and End are registered,
        /// and Null and End both map to null.
        /// </summary>
        static GraphInfo()
        {
            m_DicIconTypeToImage = new Dictionary<GraphIconType, Image>();
            m_DicIconTypeToImage[GraphIconType.Null] = null;
            m_DicIconTypeToImage[GraphIconType.AutoGate] = Resources.Auto_Gate;
            m_DicIconTypeToImage[GraphIconType.End] = null;
        }

        /// <summary>
        /// Uses the dictionary indexer, so an icon type not registered in the static constructor
        /// throws KeyNotFoundException instead of returning null.
        /// </summary>
        public static Image GetImageByIconType(GraphIconType iconType)
        {
            return m_DicIconTypeToImage[iconType];
        }

        /// <summary>
        /// m_TimeStamp is NonSerialized and so is null after deserialization. Without this callback
        /// the first Modify on a loaded object would throw a NullReferenceException.
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context)
        {
            m_TimeStamp = new DORLAFEN_Patterns.TimeStamp.TimeStamp();
        }

        // VoronoiPoint
        protected List<PointF> m_ListPoint;
        /// <summary>
        /// Number of trailing points that GetInterpolationPoints returns; 0 means all points.
        /// </summary>
        protected int m_PointCountInterpolation = 0;				

        // Type
        protected GraphType m_Type = GraphType.Null;

        // Graph Color
        protected Color m_graphColor;

        // Graph Text
        protected GraphTextInfo[] m_GraphTextInfos;
        /// <summary>
        /// Whether the label position was set by the user; only DeepCopy copies it.
        /// </summary>
        protected bool m_bUserDefineNamePosition;
        /// <summary>
        /// Length of m_GraphTextInfos that every index check relies on, so the array must be at
        /// least this long.
        /// </summary>
        protected int m_nGraphTextCount = 1;

        // World-Picture relative position (the position point and actual picture position of 0,0)
        protected PointF m_PercentOfWordGraph;

        // World and the text relative position, needs file Text (the location in the text box of 0,0) and the text of the actual position
        protected PointF m_PercentOfWordText;

        [NonSerialized]
        private DORLAFEN_Patterns.TimeStamp.TimeStamp m_TimeStamp;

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

        public DORLAFEN_Patterns.TimeStamp.TimeStamp TimeStamp
        {
            get { return m_TimeStamp; }
            set
            {
                m_TimeStamp = value;
            }
        }

        public GraphTextInfo[] GraphTextInfos
        {
            get { return m_GraphTextInfos; }
            set { m_GraphTextInfos = value; }
        }

        public GraphIconType IconType { get; set; }

        // param:none
        // return: define GraphInfo
        public GraphInfo()
        {
            // Starts with an empty point list, black colour and exactly one default label slot, so
            // index 0 is valid on a freshly built instance.
            m_ListPoint = new List<PointF>();
            m_PointCountInterpolation = 0;

            m_Type = GraphType.Null;
            m_Type = GraphType.Null;
            m_nGraphTextCount = 1;
            m_graphColor = Color.Black;
            m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
            m_GraphTextInfos[0] = new GraphTextInfo();
            m_bUserDefineNamePosition = false;

            IconType = GraphIconType.Null;

            m_TimeStamp = new DORLAFEN_Patterns.TimeStamp.TimeStamp();
        }

        // param: GraphInfo source graph
        // return: void
        public virtual void DeepCopy(GraphInfo graphInfo)
        {
            // Copies every field except the time stamp, then marks a change. The point list is
            // copied into a new list, and PointF is a struct, so later edits to either list leave
            // the other alone.
            m_ListPoint = new List<PointF>(graphInfo.m_ListPoint);
            m_PointCountInterpolation = graphInfo.m_PointCountInterpolation;

            m_Type = graphInfo.m_Type;
            m_graphColor = graphInfo.m_graphColor;
            m_bUserDefineNamePosition = graphInfo.m_bUserDefineNamePosition;

            // The label array is reallocated only when the counts differ; otherwise the existing
            // GraphTextInfo objects are reused and overwritten in place.
            if (m_nGraphTextCount != graphInfo.m_nGraphTextCount)
            {
                m_nGraphTextCount = graphInfo.m_nGraphTextCount;
                m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
            }
            for (int nIndex = 0; nIndex < graphInfo.m_nGraphTextCount; nIndex++)
            {
                // A newly allocated array has null slots, so each slot is created before its
                // DeepCopy is called.
                if (m_GraphTextInfos[nIndex] == null)
                {
                    m_GraphTextInfos[nIndex] = new GraphTextInfo();
                }
                m_GraphTextInfos[nIndex].DeepCopy(graphInfo.m_GraphTextInfos[nIndex]);
            }
            m_PercentOfWordGraph = graphInfo.PercentOfWordGraph;
            m_PercentOfWordText = graphInfo.PercentOfWordText;

            this.IconType = graphInfo.IconType;

            m_TimeStamp.Modify();
        }

        // param: GraphInfo source graph
        // return: void
        public virtual void ShallowCopy(GraphInfo graphInfo)
        {

            // Takes over only colour, label contents and icon type. Points, type, interpolation
            // count, the name-position flag and the two placement ratios keep their current
            // values.
            m_graphColor = graphInfo.m_graphColor;

            if (m_nGraphTextCount != graphInfo.m_nGraphTextCount)
            {
                m_nGraphTextCount = graphInfo.m_nGraphTextCount;
                m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
            }

            for (int nIndex = 0; nIndex < graphInfo.m_nGraphTextCount; nIndex++)
            {
                if (m_GraphTextInfos[nIndex] == null)
                {
                    m_GraphTextInfos[nIndex] = new GraphTextInfo();
                }
                m_GraphTextInfos[nIndex].ShallowCopy(graphInfo.m_GraphTextInfos[nIndex]);
            }

            this.IconType = graphInfo.IconType;

            m_TimeStamp.Modify();
        }

        // param:GrphType graphics type
        // return: void
        public GraphType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
                m_TimeStamp.Modify();
            }
        }

        // param:List<PointF> graphics coordinates
        // return: void
        public List<PointF> Points
        {
            get
            {
                return m_ListPoint;
            }
            set
            {
                m_ListPoint = value;
                m_TimeStamp.Modify();
            }
        }

        // Determine the impact of a changing figure out
        public int PointCountInterpolation
        {
            get
            {
                return m_PointCountInterpolation;
            }
            set
            {
                m_PointCountInterpolation = value;
            }
        }

        // param:Color color
        // return: void
        public Color GraphColor
        {
            get
            {
                return m_graphColor;
            }
            set
            {
                // An alpha of 0 is replaced by a fully opaque colour with the same RGB. For
                // example ARGB (0, 255, 0, 0) is stored as (255, 255, 0, 0), so a fully
                // transparent colour is never stored.
                if (value.A == 0)
                {
                    m_graphColor = Color.FromArgb(value.R, value.G, value.B);
                }
                else
                {
                    m_graphColor = value;
                }

                m_TimeStamp.Modify();
            }
        }

        // param: Color color
        // param: int index
        // return: void
        public virtual void SetGraphTextColor(Color color, int index)
        {
            // Out-of-range indices, negatives included, are ignored without throwing.
            if (index < m_nGraphTextCount && index >= 0)
            {
                m_GraphTextInfos[index].TextRealColor = color;
                m_TimeStamp.Modify();
            }
        }

        public virtual Color GetGraphTextColor(int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                return m_GraphTextInfos[index].TextRealColor;
            }
            return Color.Black;
        }

        public virtual void SetGraphText(string strGraphName, int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                m_GraphTextInfos[index].TextName = strGraphName;
                m_TimeStamp.Modify();
            }
        }

        public virtual string GetGraphText(int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
                return m_GraphTextInfos[index].TextName;
            // Returns a fixed marker string instead of throwing when the index is out of range;
            // GetGraphTextAppend does the same with its own marker.
            return "NoFindIndexTextName";
        }

        public virtual void SetGraphTextAppend(string strAppend, int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                m_GraphTextInfos[index].TextAppend = strAppend;
            }
        }

        public virtual string GetGraphTextAppend(int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
                return m_GraphTextInfos[index].TextAppend;
            return "NoFindIndexTextAppend";
        }

        // Whether or not to use user defined
        public bool NamePositionUserDefine
        {
            get
            {
                return m_bUserDefineNamePosition;
            }
            set
            {
                m_bUserDefineNamePosition = value;
                m_TimeStamp.Modify();
            }
        }

        public virtual void SetGraphTextPosition(int index, PointF ptPosition)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                // RectangleF is a struct, so the getter returns a copy. The changed copy must be
                // assigned back or the new location would be lost.
                RectangleF textRect = m_GraphTextInfos[index].TextRectangle;
                if (textRect.Location != ptPosition)
                {
                    textRect.Location = ptPosition;
                    m_GraphTextInfos[index].TextRectangle = textRect;
                }
            }
        }

        public virtual PointF GetGraphTextPosition(int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
                return m_GraphTextInfos[index].TextRectangle.Location;
            return (PointF)(new Point(0, 0));
        }

        public virtual Font GetGraphTextFont(int index)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                return m_GraphTextInfos[index].TextFont;
            }
            // Builds a new Font on every out-of-range call.
            return new Font("Arial", 10);
        }

        public virtual void SetGraphTextFont(int index, Font textFont)
        {
            if (index < m_nGraphTextCount && index >= 0)
            {
                m_GraphTextInfos[index].TextFont = textFont;
                m_TimeStamp.Modify();
            }
        }

        public int GraphTextCount
        {
            get { return m_nGraphTextCount; }
            // Changes only the count without resizing the array. ConstructText is the member that
            // sets count and array together.
            set
            {
                m_nGraphTextCount = value;
                m_TimeStamp.Modify();
            }
        }
        /// <summary>
        /// Replaces the label array with nCount new default entries, discarding any existing
        /// labels.
        /// </summary>
        public void ConstructText(int nCount)
        {
            m_nGraphTextCount = nCount;
            m_GraphTextInfos = new GraphTextInfo[m_nGraphTextCount];
            for (int nIndex = 0; nIndex < m_nGraphTextCount; nIndex++)
            {
                m_GraphTextInfos[nIndex] = new GraphTextInfo();
            }
        }

        /// <summary>
        /// Returns a new list holding the last m_PointCountInterpolation points in their original
        /// order. For example, 10 points with a count of 3 gives points 7, 8 and 9, and a count of
        /// 0 returns them all.
        /// </summary>
        public List<PointF> GetInterpolationPoints()
        {
            List<PointF> interPolatePoints = new List<PointF>();
            int pointsCount = this.Points.Count;
            int begIndex = 0;
            if (0 != m_PointCountInterpolation)
            {
                // If m_PointCountInterpolation is larger than the number of points, all points
                // are returned.
                begIndex = Math.Max(0, pointsCount - m_PointCountInterpolation);
            }
            // A negative count pushes begIndex past pointsCount, so the loop never runs and the
            // list comes back empty.
            for (int i = begIndex; i < pointsCount; i++)
            {
                interPolatePoints.Add(this.Points[i]);
            }
            return interPolatePoints;
        }

    }
}
