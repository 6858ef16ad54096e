/*
 * Exception for a lookup that finds no record, with a default constructor and a message-only
 * constructor.
 */
using System;

namespace CTG_Entities.Exception
{
    /// <summary>
    /// 查询时，无数据时抛出的异常
    /// </summary>
    public class RecordNotFoundException:System.Exception
    {
        public RecordNotFoundException() : base() { }
        public RecordNotFoundException(string message) : base(message) { }
    }
}
