/*
 * Holds the data of one label without drawing anything: name, optional appended text, font, color,
 * TextRectangle and TextDisplayRect. Text joins the name and the appended text unless the static
 * UseAppend flag is off. TextDrawColor gives drawers an opaque version of the stored color. The
 * class is serializable, and after deserialization a font stored in points is converted to pixels
 * so it matches the pixel-based default font. DeepCopy and ShallowCopy copy chosen fields from
 * another instance.
 */
using System;
using System.Drawing;
using CommonDefinition;

namespace ZalriVel
{
    /// <summary>
    /// 그래픽의 텍스트 정보 추상화 구조
    /// 실제 화면상에 그렸을 때 억체적인 뷰를 표현하지는 않음
    /// 그래픽 정보만 가지고 있으며 실제 정보 용으로 사용됨
    /// 기대하지 않은 데이터 손상을 방지하기 위해 Property로만 값 변경
    /// </summary>
    [Serializable]
    public class GraphTextInfo
    {
        /// <summary>
        /// Every new instance takes this same static Font object. Assigning DefaultTextFont affects
        /// only instances created afterwards, because existing ones keep their own reference.
        /// </summary>
        protected static Font m_DefaultTextFont = new Font("Arial",
                                                           CTG_DPIAwarenessHelper.Instance.ConvertFontSizeToPixel(10),
                                                           GraphicsUnit.Pixel);

        /// <summary>
        /// Because this flag is static, switching UseAppend changes Text for every label at once.
        /// Static fields are not part of the serialized data.
        /// </summary>
        protected static bool m_bUseAppend = true;

        protected string m_TextName;
        protected Font m_TextFont;
        protected Color m_TextColor;
        protected RectangleF m_TextRectangle;
        protected string m_TextAppend;
        public RectangleF TextDisplayRect { get; set; }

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
        ///  텍스트 기본 폰트 */
        /// </summary>
        public static Font DefaultTextFont
        {
            get
            {
                return m_DefaultTextFont;
            }
            set
            {
                m_DefaultTextFont = value;
            }
        }

        /// <summary>
        /// append를 사용할지(수량 측정기 측정포인트 이름 표시에 사용) */
        /// </summary>
        public static bool UseAppend
        {
            get
            {
                return m_bUseAppend;
            }
            set
            {
                m_bUseAppend = value;
            }
        }

        /// <summary>
        /// 텍스트 이름 */
        /// </summary>
        public string TextName
        {
            get
            {
                return m_TextName;
            }
            set
            {
                m_TextName = value;
            }
        }

        /// <summary>
        /// 텍스트
        /// 그릴 때 사용될 문자열 */
        /// </summary>
        public string Text
        {
            get
            {
                if (!m_bUseAppend)
                    return m_TextName;
                // With name A and appended text 1 this gives A1; when UseAppend is false it gives
                // A alone.
                return m_TextName + m_TextAppend;
            }
        }

        /// <summary>
        ///  텍스트 뒤에 따라 붙는 문자열 */
        /// </summary>
        public string TextAppend
        {
            get
            {
                return m_TextAppend;
            }
            set
            {
                m_TextAppend = value;
            }
        }

        /// <summary>
        ///  텍스트 폰트 */
        /// </summary>
        public Font TextFont
        {
            get
            {
                return m_TextFont;
            }
            set
            {
                m_TextFont = value;
            }
        }

        /// <summary>
        /// 텍스트를 그릴 때 사용될 색
        /// </summary>
        internal Color TextDrawColor
        {
            get
            {
                // The stored alpha is dropped. FromArgb with three components gives a fully opaque
                // color, so a translucent TextRealColor still draws solid.
                return Color.FromArgb(
                    (int)m_TextColor.R,
                    (int)m_TextColor.G,
                    (int)m_TextColor.B);
            }
        }

        /// <summary>
        /// 텍스트 색 원본
        /// </summary>
        internal Color TextRealColor
        {
            get
            {
                return m_TextColor;
            }
            set
            {
                m_TextColor = value;
            }
        }

        /// <summary>
        /// 텍스트 사각형
        /// 이 사각형 기준으로 텍스트를 선택할 수 있다.*/
        /// </summary>
        public RectangleF TextRectangle
        {
            get
            {
                return m_TextRectangle;
            }
            set
            {
                m_TextRectangle = value;
            }
        }

        /// <summary>
        /// 완전 복사
        /// new에 있는 필드를 그대로 복제 한다.
        /// 객체를 따로 new하지 않은 것은 그대로 레퍼런스만 들어간다. */
        /// 텍스트 뒤에 따라붙는 문자열은 새로 갱신할 필요
        /// </summary>
        /// <param name="graphTextInfo"></param>
        public virtual void DeepCopy(GraphTextInfo graphTextInfo)
        {
            // The font is shared by reference, and m_TextAppend and TextDisplayRect keep their
            // current values.
            m_TextName = graphTextInfo.m_TextName;
            m_TextFont = graphTextInfo.m_TextFont;
            m_TextColor = graphTextInfo.m_TextColor;
            m_TextRectangle = graphTextInfo.m_TextRectangle;
        }

        /// <summary>
        /// 일부분 복제 (얕은 복사)
        /// 색과 폰트만 갱신 한다.
        /// </summary>
        /// <param name="graphTextInfo"></param>
        public virtual void ShallowCopy(GraphTextInfo graphTextInfo)
        {
            // Differs from DeepCopy only in leaving TextRectangle as it is.
            m_TextName = graphTextInfo.m_TextName;
            m_TextFont = graphTextInfo.m_TextFont;
            m_TextColor = graphTextInfo.m_TextColor;
        }

        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Only fonts in Point units are converted; fonts in any other unit are kept as they
            // are.
            if (m_TextFont.Unit == GraphicsUnit.Point)
            {
                m_TextFont = CTG_DPIAwarenessHelper.Instance.ConvertFontToPixcelUnit(m_TextFont);
            }
        }
    };
}
