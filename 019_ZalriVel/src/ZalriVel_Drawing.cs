/*
 * Draws a string rotated about a given point, optionally over a filled background box. It moves
 * the Graphics origin so that all drawing happens at (0,0), then restores the caller's transform.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriVel
{
    public class ZalriVel_Drawing
    {
        /// <summary>
        /// A single shared instance; disposing it would break every later use.
        /// </summary>
        public static Font DefaultFont = new Font("Arial", 9);
        public static string AutoThresholdText = "automatic";
        public static float AutoThresholdTextPosRatio = 0.1f;


        //旋转绘制的字符串
        public static void DrawStringEx(String txt, Graphics graph, PointF localPoint,
            float angle, Color colorF, Color colorB, Font TextFont, StringFormat strFormat)
        {
            //平移 坐标系 对画布的影响
            //绕此 新的坐标 旋转 angle 度
            GraphicsState gs = graph.Save();
            // The translation comes before the rotation so that the rotation pivots on localPoint
            // rather than on the canvas origin.
            graph.TranslateTransform(localPoint.X, localPoint.Y);

            //如果没有进行角度转换。就没有必要转换
            if (angle != 0)
            {
                graph.RotateTransform(angle);
            }

            //为画笔绘制字符串做准备
            SolidBrush drawBrush = new SolidBrush(colorF);

            //默认情况下为透明
            if (colorB != Color.Transparent)
            {
                // Measured after the rotation, so the box turns with the text. The box starts at
                // the origin, so it lines up only with text drawn from its top-left corner.
                SizeF drawSize = graph.MeasureString(txt, TextFont, 1024, strFormat);
                int delta = 1;//背景板长度多一个单位值

                using (SolidBrush Regionbrush = new SolidBrush(colorB))
                {
                    //rx, ry, rw, rh
                    graph.FillRectangle(Regionbrush,
                                        0.0f, 0.0f,
                                        drawSize.Width + delta, drawSize.Height);
                }
            }

            graph.DrawString(txt, TextFont, drawBrush,
                        new PointF(0, 0.0f),
                         strFormat);

            //恢复原来的画布
            graph.Restore(gs);
            drawBrush.Dispose();
        }
    }
}
