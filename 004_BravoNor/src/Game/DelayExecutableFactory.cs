/*
 * Picks the delay executable to run for a history record. A per-type table maps four record types
 * to their own RecordDelayProcessor methods, and every other record type falls back to one generic
 * delay executable. The table and the fallback are both built in MapTypesToExecutables after
 * injection. Until that runs, the table is empty and the fallback is null.
 */
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class DelayExecutableFactory : ExecutableFactory
    {
        private RecordExecutable<Record> GenericDelayExecutable;
        private readonly System.Collections.Generic.Dictionary<System.Type, Executable> SpecialLogicDelayExecutables = new System.Collections.Generic.Dictionary<System.Type, Executable>();

        [Inject]
        public RecordDelayProcessor RecordDelayProcessor { private get; set; }

        [PostConstruct]
        public void MapTypesToExecutables()
        {
            AddTypeToExecutable<PlayCardToLanesRecord>(RecordDelayProcessor.AddPlayCardDelay);
            AddTypeToExecutable<ZombieMainPhaseStartRecord>(RecordDelayProcessor.AddZombieMainPhaseDelay);
            AddTypeToExecutable<ZombieSurprisePhaseStartRecord>(RecordDelayProcessor.AddZombieSurprisePhaseDelay);
            AddTypeToExecutable<PlantMainPhaseStartRecord>(RecordDelayProcessor.AddPlantMainPhaseDelay);

            GenericDelayExecutable = new RecordExecutable<Record>(RecordDelayProcessor.AddGenericDelay);
        }

        private void AddTypeToExecutable<T>(System.Action<T> action) where T : Record
        {
            // Dictionary.Add throws on a duplicate key, so each record type can be mapped only
            // once.
            SpecialLogicDelayExecutables.Add(typeof(T), new RecordExecutable<T>(action));
        }

        public Executable CreateExecutable(Record record)
        {
            // The lookup uses the record's exact runtime type, so a subclass of a mapped type is
            // not matched and gets the generic delay.
            if (SpecialLogicDelayExecutables.ContainsKey(record.GetType()))
            {
                return SpecialLogicDelayExecutables[record.GetType()];
            }

            return GenericDelayExecutable;
        }
    }
}
