/*
 * Draws one chart label from the GraphTextInfo it is bound to, and offers a static helper that
 * trims a string to a pixel width. Draw trims and measures the text, then writes the measured size
 * back into both TextRectangle and TextDisplayRect. It paints the text over a translucent box only
 * when the display location lies inside the given bound. All labels share one static background
 * brush.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ZalriVel
{
    internal class GraphText
    {
        public static Brush BrushTextBackGround { get; set; }
        static GraphText() 
        {
            // Alpha 195 of 255 lets lines under a label show faintly through its background.
            BrushTextBackGround = new SolidBrush(Color.FromArgb(195, Color.White));
        }

        /// <summary>
        /// Removes one character at a time and measures again until the text fits within length
        /// pixels. Characters come off the end by default, or off the start when cutRight is false,
        /// and an empty result ends the loop. With cutRight false, ABCDEF becomes BCDEF, then CDEF,
        /// keeping the tail. Every removed character costs one MeasureString call.
        /// </summary>
        public static string CutStringIntoDisplayLength(string text, Font font, StringFormat formate,
                                                        int length, Graphics g, bool cutRight = true)
        {
            StringBuilder result = new StringBuilder( text );
            SizeF textSize = g.MeasureString(result.ToString(), font, 1024, formate);

            while (textSize.Width > length)
            {
                if (result.Length == 0)
                    break;

                if (cutRight)
                    result.Remove(result.Length - 1, 1);
                else
                    result.Remove(0, 1);
                textSize = g.MeasureString(result.ToString(), font, 1024, formate);
            }

            return result.ToString();
        }

        GraphTextInfo m_GraphTextInfo;
        public GraphTextInfo GraphTextInfo
        {
            get
            {
                return m_GraphTextInfo;
            }
            set
            {
                m_GraphTextInfo = value;
            }
        }

        public void Draw(Graphics graphics, RectangleF bound, int displayLength = -1, bool cutRight = true)
        {
            if (m_GraphTextInfo.Text.Length == 0)
                return;

            // A display location left of or above -1 hides the label and sets its display size to
            // zero.
            if (m_GraphTextInfo.TextDisplayRect.Location.X < -1 ||
                m_GraphTextInfo.TextDisplayRect.Location.Y < -1)
            {
                RectangleF size = m_GraphTextInfo.TextDisplayRect;
                size.Size = new SizeF(0, 0);
                m_GraphTextInfo.TextDisplayRect = size;

                return;
            }

            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            string strCut;
            // displayLength -1 means the full text is drawn untrimmed.
            if (displayLength != -1)
            {
                strCut = CutStringIntoDisplayLength(m_GraphTextInfo.Text,
                                                    m_GraphTextInfo.TextFont,
                                                    format,
                                                    displayLength,
                                                    graphics,
                                                    cutRight);
            }
            else
            {
                strCut = m_GraphTextInfo.Text;
            }
            SizeF textSize = graphics.MeasureString(strCut, m_GraphTextInfo.TextFont, 1024, format);

            // RectangleF is a struct, so each rectangle is copied, resized and assigned back. Only
            // the sizes change and the locations stay, and this happens even when the label is not
            // drawn below.
            RectangleF tempRect = m_GraphTextInfo.TextRectangle;
            tempRect.Size = textSize;
            m_GraphTextInfo.TextRectangle = tempRect;
            tempRect = m_GraphTextInfo.TextDisplayRect;
            tempRect.Size = textSize;
            m_GraphTextInfo.TextDisplayRect = tempRect;
            Brush textBrush = new SolidBrush(m_GraphTextInfo.TextDrawColor);

            //영역안에 있으면 그림
            if (bound.Contains(m_GraphTextInfo.TextDisplayRect.Location))
            {
                //원래 대로 일일이 체크를 하는게 안전하나
                //mono쪽에서 then문쪽에서 TextDisplayRect의 property 값에 참조가 전달이
                //잘 되지 않는 것으로 보임
                int nInflate = 1;
                // Only the top-left corner was tested against bound, so a label starting inside is
                // drawn whole even if it extends past bound. The background box is grown by 1 px
                // on every side.
                RectangleF tempRectangleF = this.m_GraphTextInfo.TextDisplayRect;
                tempRectangleF.Inflate(nInflate, nInflate);
                graphics.FillRectangle(BrushTextBackGround, tempRectangleF);
                graphics.DrawString(strCut,
                                    m_GraphTextInfo.TextFont,
                                    textBrush,
                                    m_GraphTextInfo.TextDisplayRect.Location,
                                    format);
            }
            textBrush.Dispose();
            format.Dispose();
        }
    }    
}
