/*
 * Holds everything needed to draw one graph label: a name, an optional suffix, a font, a colour
 * and two rectangles. The stored rectangle is the computed position; the display rectangle is
 * where the label is actually drawn. Text joins name and suffix unless the static UseAppend switch
 * is off, and that switch affects every instance at once. New instances take the current static
 * DefaultTextFont, so later changes to the default leave existing labels alone. The two copy
 * methods move name, font and colour; only DeepCopy also moves TextRectangle. Neither copies the
 * suffix or the display rectangle.
 */
using System;
using System.Drawing;



namespace ZalriVel
{
    [Serializable]
    public class GraphTextInfo
    {
        protected string m_TextName;
        protected Font m_TextFont;
        protected Color m_TextColor;
        protected RectangleF m_TextRectangle;
        protected string m_TextAppend;

        /// <summary>
        /// Takes the default font by reference, so all labels built before the default changes
        /// share one Font object.
        /// </summary>
        public GraphTextInfo()
        {
            m_TextFont = m_DefaultTextFont;
            m_TextColor = Color.Black;
            m_TextName = string.Empty;
            m_TextRectangle = new RectangleF();
            m_TextAppend = string.Empty;
            TextDisplayRect = new RectangleF();
        }

        /// <summary>
        /// Static field initializers run before any instance constructor, so this font exists when
        /// the constructor reads it.
        /// </summary>
        protected static Font m_DefaultTextFont = new Font("Arial", 10);
        protected static bool m_bUseAppend = true;

        public RectangleF TextDisplayRect { get; set; }

        public static Font DefaultTextFont
        {
            get { return m_DefaultTextFont; }
            set { m_DefaultTextFont = value; }
        }

        public static bool UseAppend
        {
            get { return m_bUseAppend; }
            set { m_bUseAppend = value; }
        }

        public string TextName
        {
            get { return m_TextName; }
            set { m_TextName = value; }
        }

        public string Text
        {
            get 
            {
                if (m_bUseAppend == false)
                {
                    return m_TextName;
                }
                else 
                {
                    // With name "Gate" and suffix "(12%)", this yields "Gate(12%)"; the suffix is
                    // not separated by a space.
                    return m_TextName + m_TextAppend;
                }
            }
        }

        public string TextAppend
        {
            get { return m_TextAppend; }
            set { m_TextAppend = value; }
        }

        public Font TextFont
        {
            get { return m_TextFont; }
            set { m_TextFont = value; }
        }

        internal Color TextDrawColor
        {
            // Drops the alpha channel: ARGB(128,255,0,0) becomes opaque red, while TextRealColor
            // still returns the translucent original.
            get { return Color.FromArgb(m_TextColor.R, m_TextColor.G, m_TextColor.B); }
        }

        internal Color TextRealColor
        {
            get { return m_TextColor; }
            set { m_TextColor = value; }
        }

        public RectangleF TextRectangle
        {
            get { return m_TextRectangle; }
            set { m_TextRectangle = value; }
        }

        /// <summary>
        /// Font is copied as a reference, so both objects then share the same Font instance.
        /// </summary>
        public virtual void DeepCopy(GraphTextInfo graphTextInfo)
        {
            this.m_TextName = graphTextInfo.m_TextName;
            this.m_TextFont = graphTextInfo.m_TextFont;
            this.m_TextColor = graphTextInfo.m_TextColor;
            this.m_TextRectangle = graphTextInfo.m_TextRectangle;
        }

        /// <summary>
        /// Differs from DeepCopy only in leaving this object's TextRectangle as it was.
        /// </summary>
        public virtual void ShallowCopy(GraphTextInfo graphTextInfo)
        {
            this.m_TextName = graphTextInfo.m_TextName;
            this.m_TextFont = graphTextInfo.m_TextFont;
            this.m_TextColor = graphTextInfo.m_TextColor;
        }
    }
}
