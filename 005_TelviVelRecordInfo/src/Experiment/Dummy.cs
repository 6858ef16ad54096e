/*
 * Returns fixed literal strings for both description and operation, using no key, no value and no
 * resource.
 */
namespace TelviVel.RecordInfo.Experiment
{
    class Dummy: DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return "This is a dymmy operate.";
        }

        public override string GetOperationString()
        {
            return "Dummy operate";
        }
    }
}
