/*
 * Describes one audit entry: the operation, its area, the user ID, its validity, a key and old and
 * new values. It also exposes two text renderings. Only OperateDate can be set.
 */
using System;
using System.Collections.Generic;

namespace TelviVel
{
    public interface IAuditTrailLog
    {
        EnumOperateID OperateID { get; }

        long UserID { get; }

        bool IsValid { get; }

        DateTime OperateDate { get; set; }

        EnumOperateType OperateType { get; }
       
        List<string> Index { get; }

        IRecordKey RecordKey { get; }

        IRecordValue OldValue { get; }

        IRecordValue NewValue { get; }

        string GetDescriptionString();

        string GetOperationString();
        
    }
}
