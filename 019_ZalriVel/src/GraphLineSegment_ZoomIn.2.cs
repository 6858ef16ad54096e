/*
 * Empty subclass; inherits all line-segment drawing and hit testing unchanged.
 */
using System.Drawing.Drawing2D;

namespace ZalriVel
{	
	class GraphLineSegment_ZoomIn : GraphLineSegment
	{
		#region 初始化
		public GraphLineSegment_ZoomIn()
		{
		}
		#endregion
	}
}
