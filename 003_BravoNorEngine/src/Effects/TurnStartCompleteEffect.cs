/*
 * Effect whose record is a DataBagRecord tagged TurnStartComplete. The record is taken from the
 * pool with injection, and no other field is set here.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    public class TurnStartCompleteEffect : NonBlockingEffect, MessageEffect
    {
        public Record ToRecord(InstanceManager instances)
        {
            DataBagRecord record = instances.Acquire<DataBagRecord>(useInjection: true);
            record.RecordType = RecordType.TurnStartComplete;
            return record;
        }
    }
}
