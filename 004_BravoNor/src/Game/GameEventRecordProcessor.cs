/*
 * Routes history records to registered processors: records that are not DataBagRecord are dropped,
 * and each data-bag record goes to every processor whose ProcessesType accepts its RecordType, in
 * registration order.
 */
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class GameEventRecordProcessor
    {
        /// <summary>
        /// Order of addition is the order of dispatch; adding a processor twice makes it receive
        /// each matching record twice.
        /// </summary>
        private readonly System.Collections.Generic.List<DataBagRecordProcessor> Processors = new System.Collections.Generic.List<DataBagRecordProcessor>();

        public virtual void AddProcessor(DataBagRecordProcessor processor)
        {
            Processors.Add(processor);
        }

        public virtual void ProcessRecord(Record record)
        {
            DataBagRecord dataBagRecord = record as DataBagRecord;
            if (dataBagRecord != null)
            {
                ProcessDataBagRecord(dataBagRecord);
            }
        }

        private void ProcessDataBagRecord(DataBagRecord dataBagRecord)
        {
            foreach (DataBagRecordProcessor processor in Processors)
            {
                if (processor.ProcessesType(dataBagRecord.RecordType))
                {
                    processor.ProcessRecord(dataBagRecord);
                }
            }
        }
    }
}
