namespace TelviVel.RecordInfo
{
	/// <summary>
	/// 空的值类型记录值，该类型指明在对已有信息进行删除操作时，打印删
	/// 除之前的信息，并且对删除之后的记录信息使用该类型的记录信息前
	/// 一个记录信息的值类型保存
	/// </summary>
	public class RecordValueNullValue : IRecordValue
    {
	}
}
