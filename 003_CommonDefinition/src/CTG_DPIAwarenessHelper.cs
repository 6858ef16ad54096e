/*
 * Converts font sizes between points and pixels at the screen's resolution, so that label fonts
 * keep their size on screens of any DPI. The label text of the gates is sized through it.
 */
using System;
using System.Drawing;

namespace CommonDefinition
{
    public class CTG_DPIAwarenessHelper
    {
        public static readonly CTG_DPIAwarenessHelper Instance = new CTG_DPIAwarenessHelper();

        readonly float m_DpiY;

        CTG_DPIAwarenessHelper()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                m_DpiY = g.DpiY;
            }
        }

        /// <summary>
        /// Size in pixels of a font of the given size in points.
        /// </summary>
        public float ConvertFontSizeToPixel(float sizeInPoints)
        {
            return sizeInPoints * m_DpiY / 72f;
        }

        /// <summary>
        /// The same font measured in pixels.
        /// </summary>
        public Font ConvertFontToPixcelUnit(Font font)
        {
            return new Font(font.FontFamily, ConvertFontSizeToPixel(font.SizeInPoints), font.Style, GraphicsUnit.Pixel);
        }
    }
}
