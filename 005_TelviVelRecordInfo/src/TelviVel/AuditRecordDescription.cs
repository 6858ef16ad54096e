namespace TelviVel
{
    /// <summary>
    /// The operation and description texts of one stored audit record.
    /// </summary>
    public class AuditRecordDescription
    {
        public string OperationDescription { get; set; }

        public string RecordDescription { get; set; }
    }
}
