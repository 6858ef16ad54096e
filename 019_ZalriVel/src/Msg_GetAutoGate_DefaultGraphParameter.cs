using System.Drawing;
using System.Collections.Generic;

namespace ZalriVel
{
	/// <summary>
	/// 自动设门消息 - 传递门图类型及各类参数（四象门默认参数）
	/// </summary>
	public class Msg_GetAutoGate_DefaultGraphParameter
	{
		/// <summary>
		/// 门的点列
		/// </summary>
		public List<PointF> ListPoints { get; set; }
		/// <summary>
		/// 质心点
		/// </summary>
		public PointF CentroidPoint { get; set; }

		/// <summary>
		/// 构造函数
		/// </summary>
		public Msg_GetAutoGate_DefaultGraphParameter()
		{
		}
	}
}
