namespace TelviVel.RecordInfo
{
	/// <summary>
	/// 统计结果信息中的表达式使用情况
	/// </summary>
	public class RecordValueStatisticsExpressionSettings : IRecordValue
	{
		/// <summary>
		/// 表达式的名称
		/// </summary>
		public string Name;

		/// <summary>
		/// 表达式
		/// </summary>
		public string Formula;
	}
}
