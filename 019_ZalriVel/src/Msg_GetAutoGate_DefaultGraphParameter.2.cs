using System.Collections.Generic;
using System.Drawing;

namespace ZalriVel
{
    /// <summary>
    /// 自動ゲートの作成設定時
    /// </summary>
    /// <remarks>
    /// 基準座標によるデフォルト値（Width,Height)を変更する。
    /// </remarks>
    public class Msg_GetAutoGate_DefaultGraphParameter
    {
        /// <summary>
        /// 基準座標
        /// </summary>
        public List<PointF> ListPoints { get; set; }

        /// <summary>
        /// 中心座表
        /// </summary>
        public PointF CentroidPoint { get; set; }
    }
}
