using System;

namespace TelviVel
{
    /// <summary>
    /// Names the operation codes an audit log class records.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class CTG_AuditTrailAttribute : Attribute
    {
        public CTG_AuditTrailAttribute(params EnumOperateID[] operateIDs)
        {
            OperateIDs = operateIDs;
        }

        public EnumOperateID[] OperateIDs { get; private set; }
    }
}
