/*
 * Holds the drawing settings for a sample carrier view: margin, carrier colours and border, well
 * colours for each state, current-well highlighting, label sizes, font and colour, and the
 * disabled look. Each value is a plain field behind a get/set property with no validation, so any
 * width, size or colour is stored as given. The constructor sets every default, and Copy transfers
 * the settings from another instance.
 */
using System.Drawing;

namespace ZenmeTia
{
    /// <summary>
    /// 样品栈的外观
    /// </summary>
    public class SampleCarrierViewInfo
    {
        #region props

        /// <summary>
        /// 控件边距
        /// </summary>
        public int Margin
        {
            get { return m_Margin; }
            set { m_Margin = value; }
        }

        /// <summary>
        /// 样品栈控件的背景色
        /// </summary>
        public Color SampleCarrier_BackColor
        {
            get { return m_SampleCarrier_BackColor; }
            set { m_SampleCarrier_BackColor = value; }
        }

        /// <summary>
        /// 样品栈控件的边框颜色
        /// </summary>
        public Color SampleCarrier_BorderColor
        {
            get { return m_SampleCarrier_BorderColor; }
            set { m_SampleCarrier_BorderColor = value; }
        }

        /// <summary>
        /// 样品栈控件的边框线宽
        /// </summary>
        public float SampleCarrier_BorderLineWidth
        {
            get { return m_SampleCarrier_BorderLineWidth; }
            set { m_SampleCarrier_BorderLineWidth = value; }
        }

        /// <summary>
        /// 样品管的颜色和管的直线比
        /// </summary>
        public int WellRatio
        {
            // Stored as a plain integer with default 70; nothing here limits its range.
            get { return m_wellRatio; }
            set { m_wellRatio = value; }
        }

        /// <summary>
        /// 孔的边框颜色
        /// </summary>
        public Color Well_BorderColor
        {
            get { return m_well_BorderColor; }
            set { m_well_BorderColor = value; }
        }

        /// <summary>
        /// 孔的背景色
        /// </summary>
        public Color Well_BackColor
        {
            get { return m_well_BackColor; }
            set { m_well_BackColor = value; }
        }

        /// <summary>
        /// 试管空孔时的颜色
        /// </summary>
        public Color WellEmptyColor
        {
            // Exposed as WellEmptyColor but stored in m_well_EmptyColor; WellTestColor and
            // WellRatio likewise differ from their field names, which matters when searching for
            // uses.
            get { return m_well_EmptyColor; }
            set { m_well_EmptyColor = value; }
        }

        /// <summary>
        /// 试管已测试状态下的颜色
        /// </summary>
        public Color WellTestColor
        {
            get { return m_well_TestColor; }
            set { m_well_TestColor = value; }
        }
        /// <summary>
        /// 丢失数据的孔的颜色
        /// </summary>
        public Color LoseDataWellColor
        {
            get { return m_loseDataWellColor; }
            set { m_loseDataWellColor = value; }
        }

        /// <summary>
        /// 选择的孔的背景色
        /// </summary>
        public Color SelectedWellBackColor
        {
            get { return m_selectedWellBackColor; }
            set { m_selectedWellBackColor = value; }
        }

        /// <summary>
        /// 孔的边框宽度
        /// </summary>
        public float Well_LineWidth
        {
            // Separate from CurrentWellBorderWidth, which has its own default.
            get { return m_well_LineWidth; }
            set { m_well_LineWidth = value; }
        }

        /// <summary>
        /// 当前孔的边框颜色
        /// </summary>
        public Color CurrentWellBorderColor
        {
            get { return m_currentWellBorderColor; }
            set { m_currentWellBorderColor = value; }
        }

        /// <summary>
        /// 当前孔的边框宽度
        /// </summary>
        public float CurrentWellBorderWidth
        {
            get { return m_currentWellBorderWidth; }
            set { m_currentWellBorderWidth = value; }
        }


        /// <summary>
        /// 禁用的孔背景色
        /// </summary>
        public Color DisabledWellColor
        {
            get { return m_disabledWellColor; }
            set { m_disabledWellColor = value; }
        }

        /// <summary>
        /// 还有清洗液孔的颜色
        /// </summary>
        public Color CleaningLiquidColor
        {
            get { return m_cleaningLiquidColor; }
            set { m_cleaningLiquidColor = value; }
        }

        /// <summary>
        /// 还有纯水的孔的颜色
        /// </summary>
        public Color WaterColor
        {
            get { return m_waterColor; }
            set { m_waterColor = value; }
        }

        /// <summary>
        /// 还有补偿液的孔的颜色
        /// </summary>
        public Color CompensationWellColor
        {
            get { return m_compensationWellColor; }
            set { m_compensationWellColor = value; }
        }

        /// <summary>
        /// 自动记录时，文本的量色
        /// </summary>
        public Color WellView_AutoRecordWellTextColor
        {
            get { return m_wellView_AutoRecordWellTextColor; }
            set { m_wellView_AutoRecordWellTextColor = value; }
        }

        /// <summary>
        /// 行标签的宽度
        /// </summary>
        public int RowLabelWidth
        {
            get { return m_rowLabelWidth; }
            set { m_rowLabelWidth = value; }
        }

        /// <summary>
        /// 列标签的高度
        /// </summary>
        public int ColLabelHeight
        {
            get { return m_colLabelHeight; }
            set { m_colLabelHeight = value; }
        }

        /// <summary>
        /// 标签文本的字体
        /// </summary>
        public Font Label_Font
        {
            // Returns the stored Font object itself, so a caller that disposes it affects this
            // instance and any instance that Copy gave the same font.
            get { return m_label_Font; }
            set { m_label_Font = value; }
        }

        /// <summary>
        /// 标签文本的颜色
        /// </summary>
        public Color Label_Color
        {
            get { return m_label_Color; }
            set { m_label_Color = value; }
        }

        /// <summary>
        /// 禁用状态下的样品栈的背景色
        /// </summary>
        public Color DisableBackColor
        {
            // These two colours cover the whole carrier in its disabled state and are separate
            // from DisabledWellColor, which is for single wells.
            get { return m_disableBackColor; }
            set { m_disableBackColor = value; }
        }

        /// <summary>
        /// 禁用状态下的样品栈边框颜色
        /// </summary>
        public Color DisableBorderColor
        {
            get { return m_disableBorderColor; }
            set { m_disableBorderColor = value; }
        }
        #endregion props


        #region fields
        private int m_Margin;
        private Color m_SampleCarrier_BackColor;
        private Color m_SampleCarrier_BorderColor;
        private float m_SampleCarrier_BorderLineWidth;

        private int m_wellRatio;
        private Color m_well_BorderColor;
        private Color m_well_BackColor;
        private Color m_well_EmptyColor;
        private Color m_well_TestColor;
        private Color m_selectedWellBackColor;
        private float m_well_LineWidth;

        private Color m_currentWellBorderColor;
        private float m_currentWellBorderWidth;

        private Color m_loseDataWellColor;
        private Color m_disabledWellColor;
        private Color m_cleaningLiquidColor;
        private Color m_waterColor;
        private Color m_compensationWellColor;
        private Color m_wellView_AutoRecordWellTextColor;

        private int m_rowLabelWidth;
        private int m_colLabelHeight;
        private Font m_label_Font;
        private Color m_label_Color;

        private Color m_disableBackColor;
        private Color m_disableBorderColor;
        #endregion fields

        public SampleCarrierViewInfo( )
        {
            this.m_Margin = 6;
            // The carrier starts with a white background and a gray border of width 1.
            this.m_SampleCarrier_BackColor = Color.White;
            this.m_SampleCarrier_BorderColor = Color.Gray;
            this.m_SampleCarrier_BorderLineWidth = 1F;

            this.m_wellRatio = 70;
            this.m_well_BorderColor = Color.Black;
            this.m_well_BackColor = Color.White;
            // Well_BackColor and WellEmptyColor both start white, so the two settings are
            // indistinguishable until one is changed.
            this.m_well_EmptyColor = Color.White;
            this.m_well_TestColor = Color.Blue;
            // A light blue-grey given as explicit RGB; FromArgb with three arguments sets alpha to
            // 255, so it is fully opaque.
            this.m_selectedWellBackColor = Color.FromArgb( 184, 204, 228 );
            // Ordinary well borders are 0.5 wide, half the carrier border.
            this.m_well_LineWidth = 0.5F;

            // The current well's border is black like ordinary well borders, so the two differ
            // only in width, 2 against 0.5.
            this.m_currentWellBorderColor = Color.Black;
            this.m_currentWellBorderWidth = 2.0F;

            // Lost-data and cleaning-liquid wells share Orange, and water and compensation wells
            // share DodgerBlue, so neither pair can be told apart by colour until one setting
            // changes.
            this.m_loseDataWellColor = Color.Orange;
            this.m_disabledWellColor = Color.Gray;
            this.m_cleaningLiquidColor = Color.Orange;
            this.m_waterColor = Color.DodgerBlue;
            this.m_compensationWellColor = Color.DodgerBlue;
            // Auto-record text defaults to black, the same as the label colour.
            this.m_wellView_AutoRecordWellTextColor = Color.Black;

            // Row label width and column label height both default to 24.
            this.m_rowLabelWidth = 24;
            this.m_colLabelHeight = 24;
            // Each instance creates its own Font here. Font is IDisposable, and Copy passes this
            // object on by reference, so disposing it through one instance leaves the other
            // holding a disposed font.
            this.m_label_Font = new Font( "微软雅黑", 9F );
            this.m_label_Color = Color.Black;

            // The disabled background is a pale grey given as explicit RGB, opaque for the same
            // reason as the selected-well colour.
            this.m_disableBackColor = Color.FromArgb( 235, 236, 239 );
            this.m_disableBorderColor = Color.Gray;
        }

        /// <summary>
        /// Copy takes every appearance value, including the auto-record text colour.
        /// The font is shared by reference, not cloned.
        /// </summary>
        public void Copy( SampleCarrierViewInfo sourceInfo )
        {
            // Apart from the font, every value is a struct or primitive, so after this call later
            // edits to one instance's colours or widths do not affect the other.
            this.m_Margin = sourceInfo.Margin;
            this.m_SampleCarrier_BackColor = sourceInfo.SampleCarrier_BackColor;
            this.m_SampleCarrier_BorderColor = sourceInfo.SampleCarrier_BorderColor;
            this.m_SampleCarrier_BorderLineWidth = sourceInfo.SampleCarrier_BorderLineWidth;

            this.m_wellRatio = sourceInfo.WellRatio;
            this.m_well_BorderColor = sourceInfo.Well_BorderColor;
            this.m_well_BackColor = sourceInfo.Well_BackColor;
            this.m_well_EmptyColor = sourceInfo.WellEmptyColor;
            this.m_well_TestColor = sourceInfo.WellTestColor;
            this.m_selectedWellBackColor = sourceInfo.SelectedWellBackColor;
            this.m_well_LineWidth = sourceInfo.Well_LineWidth;

            this.m_currentWellBorderColor = sourceInfo.CurrentWellBorderColor;
            this.m_currentWellBorderWidth = sourceInfo.CurrentWellBorderWidth;

            this.m_disabledWellColor = sourceInfo.DisabledWellColor;
            this.m_loseDataWellColor = sourceInfo.LoseDataWellColor;
            this.m_cleaningLiquidColor = sourceInfo.CleaningLiquidColor;
            this.m_waterColor = sourceInfo.WaterColor;
            // A few targets are set through their properties rather than their fields; those
            // setters only assign, so the result is the same.
            this.CompensationWellColor = sourceInfo.CompensationWellColor;
            this.m_wellView_AutoRecordWellTextColor = sourceInfo.WellView_AutoRecordWellTextColor;

            this.m_rowLabelWidth = sourceInfo.RowLabelWidth;
            this.m_colLabelHeight = sourceInfo.ColLabelHeight;
            this.m_label_Font = sourceInfo.Label_Font;
            this.m_label_Color = sourceInfo.Label_Color;

            this.DisableBackColor = sourceInfo.DisableBackColor;
            this.DisableBorderColor = sourceInfo.DisableBorderColor;
        }
    }
}
