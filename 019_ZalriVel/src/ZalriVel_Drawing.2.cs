/*
 * Draws a string at a point, optionally rotated and over a filled background box, and holds shared
 * text defaults such as a default font.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZalriVel 
{
    public class ZalriVel_Drawing 
    {
        public static Font DefaultFont = new Font("Arial", 9);
        public static string AutoThresholdText = "automatic";
        public static float AutoThresholdTextPosRatio = 0.1f;

        public static void DrawStringEx(string txt, Graphics graph, PointF localPoint, float angle, Color colorF, Color colorB, Font TextFont, StringFormat strFormat)
        {
            // The text is drawn at the origin after the translation and rotation, so any rotation
            // pivots around localPoint.
            graph.TranslateTransform(localPoint.X, localPoint.Y);
            if (angle != 0.0)
                graph.RotateTransform(angle);

            SolidBrush drawBrush = new SolidBrush(colorF);
            if (colorB != Color.Transparent)
            {
                // The background box is measured with a 1024-unit layout width, widened by one
                // unit, and filled from the rotated origin.
                SizeF sizeF = graph.MeasureString(txt, TextFont, 1024, strFormat);
                int nBackgroundEdge = 1;
                using (SolidBrush backBrush = new SolidBrush(colorB))
                    graph.FillRectangle(backBrush, 0.0f, 0.0f, sizeF.Width + (float)nBackgroundEdge, sizeF.Height); 
            }
            graph.DrawString(txt, TextFont, drawBrush, new PointF(0.0f, 0.0f), strFormat);
            // ResetTransform clears the whole transform, including any the caller set before this
            // call, not only what was added here.
            graph.ResetTransform();
            drawBrush.Dispose();
        }
    }
}
