namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Phase marker whose record type is the generic argument, so each phase needs no fields or
    /// record code of its own.
    /// </summary>
    public abstract class PhaseEffect<TRecord> : NonBlockingEffect, MessageEffect where TRecord : class, Record
    {
        public Record ToRecord(InstanceManager instances)
        {
            return instances.Acquire<TRecord>(true);
        }
    }
}
