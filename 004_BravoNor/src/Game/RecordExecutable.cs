/*
 * Adapts a typed handler to Executable: Execute casts the record to T, throwing
 * InvalidCastException for any other type.
 */
using System;
using Record = BravoNor.Engine.Record;

namespace BravoNor.Game
{
    public class RecordExecutable<T> : Executable where T : Record
    {
        private readonly Action<T> Handler;

        public RecordExecutable(Action<T> handler)
        {
            Handler = handler;
        }

        public void Execute(Record record)
        {
            Handler((T)record);
        }
    }
}
