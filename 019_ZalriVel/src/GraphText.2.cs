/*
 * Draws one graph label described by a shared GraphTextInfo, optionally shortening it to a pixel
 * width. Draw reads the text, font and colour from the info object and measures the text that will
 * actually be shown. It writes that size back into both TextRectangle and TextDisplayRect, so
 * whoever set their locations beforehand sees the label's real extent. It then paints a
 * translucent white box and the text, but only when the display location lies inside the given
 * bound. CutStringIntoDisplayLength is static, so other graph classes use it on its own to place
 * and truncate labels.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace ZalriVel
{
    /// <summary>
    /// One instance draws one label; its GraphTextInfo must be assigned before Draw is called,
    /// since Draw dereferences it without a check.
    /// </summary>
    class GraphText
    {
        /// <summary>
        /// Static and shared by every label, including the ones GraphVertical paints directly in
        /// DrawTextInRect.
        /// </summary>
        public static Brush BrushTextBackGround { get; set; }

        static GraphText()
        {
            // Alpha 195 of 255 leaves the background partly see-through, so graph lines behind a
            // label stay faintly visible.
            BrushTextBackGround = new SolidBrush(Color.FromArgb(195, 255, 255, 255));
        }

        /// <summary>
        /// Removes one character per pass from the right (cutRight) or the left, re-measuring each
        /// time, until the width is at most length. For example, if "ABCDE" measures 50 and length
        /// is 30, right cutting tries "ABCD", then "ABC", and stops at the first one that measures
        /// 30 or less. Left cutting keeps the end of the text instead. Each removed character costs
        /// one MeasureString call.
        /// </summary>
        public static string CutStringIntoDisplayLength(string text, Font font, StringFormat formate, int length, Graphics g, bool cutRight = true)
        {
            StringBuilder sb = new StringBuilder(text);
            // Measuring inside a 1024-wide layout box makes longer text wrap, so the measured
            // width stays near that box width.
            SizeF size = g.MeasureString(sb.ToString(), font, 1024, formate);

            while (size.Width > length)
            {
                // Stops the loop when nothing is left, for example when length is zero or negative
                // and even an empty string cannot satisfy the test.
                if (sb.Length == 0)
                {
                    break;
                }
                if (cutRight)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                else
                {
                    sb.Remove(0, 1);
                }
                size = g.MeasureString(sb.ToString(), font, 1024, formate);
            }

            return sb.ToString();
        }

        // GraphText member
        // ====================================================================================================================
        // 其它オブジェクトを直接参照せずに、情報を統一的に取得し、描画を行う理由は以下。
        // 1. グラフの文字について、鑑賞性と再利用性を保つ
        // 2. グラフの文字について、全てのグラフオブジェクトで管理を行わない為
        // 3. 他オブジェクトから脱却した場合、描画元情報の管理が簡単となる為

        #region member
        GraphTextInfo m_GraphTextInfo;

        public GraphTextInfo GraphTextInfo
        {
            get { return m_GraphTextInfo; }
            set { m_GraphTextInfo = value; }
        }

        /// <summary>
        /// A displayLength of -1 means no truncation. The bound only decides whether the label is
        /// painted, not where it goes.
        /// </summary>
        public void Draw(Graphics graphics, RectangleF bound, int displayLength = -1, bool cutRight = true)
        {
            // Empty text leaves both stored rectangles unchanged and draws nothing.
            if (m_GraphTextInfo.Text.Length == 0)
            {
                return;
            }

            // A display location below -1 on either axis marks the label as hidden. Its size is
            // zeroed so the stored rectangle covers no area. The -1 margin lets small negative
            // rounding still draw.
            if (m_GraphTextInfo.TextDisplayRect.Location.X < -1.0f ||
            	m_GraphTextInfo.TextDisplayRect.Location.Y < -1.0f)
            {
                RectangleF rectF = m_GraphTextInfo.TextDisplayRect;
                rectF.Size = new SizeF(0.0f, 0.0f);
                m_GraphTextInfo.TextDisplayRect = rectF;
                return ;
            }
            {
                // The clone keeps the shared GenericTypographic instance unchanged; the copy is
                // disposed once drawing ends.
                StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
                stringFormat.LineAlignment = StringAlignment.Near;
                stringFormat.Alignment = StringAlignment.Near;

                string text = null;
                if (displayLength != -1)
                {
                    text = CutStringIntoDisplayLength(m_GraphTextInfo.Text, m_GraphTextInfo.TextFont, stringFormat, displayLength, graphics, cutRight);
                }
                else
                {
                    text = m_GraphTextInfo.Text;
                }
                SizeF size = graphics.MeasureString(text, m_GraphTextInfo.TextFont, 1024, stringFormat);

                {
                    // RectangleF is a struct, so each property value has to be copied, resized and
                    // assigned back, keeping its location.
                    RectangleF rectF = m_GraphTextInfo.TextRectangle;
                    rectF.Size = size;
                    m_GraphTextInfo.TextRectangle = rectF;
                    rectF = m_GraphTextInfo.TextDisplayRect;
                    rectF.Size = size;
                    m_GraphTextInfo.TextDisplayRect = rectF;
                }

                // TextDrawColor has its alpha forced to opaque, so the text is solid even if the
                // stored colour is translucent.
                Brush brushText = new SolidBrush(m_GraphTextInfo.TextDrawColor);
                {
                    // Only the top-left corner is tested, so a label starting inside the bound is
                    // drawn even if it runs past the edge.
                    if (bound.Contains(m_GraphTextInfo.TextDisplayRect.Location))
                    {
                        // 新座標で背景色を描く
                        {
                            // Inflating by 1 grows the box by 2 in each dimension: a 40×12 box at
                            // (10,10) becomes 42×14 at (9,9).
                            int inflate_CutLength = 1;
                            RectangleF rect_inflate = m_GraphTextInfo.TextDisplayRect;
                            rect_inflate.Inflate(inflate_CutLength, inflate_CutLength);
                            graphics.FillRectangle(BrushTextBackGround, rect_inflate);
                        }

                        graphics.DrawString(text, m_GraphTextInfo.TextFont, brushText, m_GraphTextInfo.TextDisplayRect.Location, stringFormat);
                    }
                    brushText.Dispose();
                    stringFormat.Dispose();
                }
            }
        }
        #endregion
    }
}
