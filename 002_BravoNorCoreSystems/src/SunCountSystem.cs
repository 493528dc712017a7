/*
 * At each turn end, gives every entity with a SunCounter its sun for the new turn. For each
 * counter it reactivates all modifiers, removes the buffs the expired-modifier matcher selects,
 * and adds a turn-long modifier worth the current increment. It then clears the used amount and
 * writes a history record holding the resulting available sun.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public class SunCountSystem : EffectSystem
    {
        private readonly EntityQuery SunCounterQuery = new HasComponentQuery(typeof(SunCounter));
        /// <summary>
        /// A single matcher instance is reused for every counter on every turn end.
        /// </summary>
        private readonly IntModifierMatcher EndOfTurnMatcher = new ExpiredIntModifierMatcher();

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public SunCountIncrementor SunCountIncrementor { private get; set; }

        [Inject]
        public SunCountCalculator SunCountCalculator { private get; set; }

        [Inject]
        public SunCountBuffRemover BuffRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnEndEffect effect)
        {
            // The increment is read once and applied equally to every counter.
            int sunAmountToIncrement = SunCountIncrementor.GetSunCountIncrement();

            IncrementAllSunCounters(sunAmountToIncrement);
        }

        private void IncrementAllSunCounters(int sunAmountToIncrement)
        {
            foreach (Entity entity in Finder.FindEntities(SunCounterQuery))
            {
                ResetAndIncrement(entity, sunAmountToIncrement);
            }
        }

        private void ResetAndIncrement(Entity entity, int sunAmountToIncrement)
        {
            SunCounter sunCounter = entity.GetComponent<SunCounter>();

            sunCounter.Amount.ActivateAllModifiers();
            // Removal runs before the new increment is added, so this pass cannot take away the
            // modifier added for the new turn.
            BuffRemover.RemoveBuffs(entity, EndOfTurnMatcher);
            IncrementSunCount(sunCounter, entity.Id, sunAmountToIncrement);
        }

        private void IncrementSunCount(SunCounter sunCounter, int entityId, int sunAmountToIncrement)
        {
            IntModifier increment = Instances.Acquire<IntModifier>();
            // Both amounts hold the raw increment. With an increment of 3, the modifier starts
            // with OriginalAmount 3 and AdditiveAmount 3.
            increment.OriginalAmount = sunAmountToIncrement;
            increment.AdditiveAmount = sunAmountToIncrement;
            increment.Duration = EffectDuration.EndOfTurn;
            increment.GroupId = "turn";

            sunCounter.Amount.AddModifier(increment);
            sunCounter.AmountUsed = 0;

            SunCountIncrementedRecord sunCountRecord = History.AddRecord<SunCountIncrementedRecord>();
            sunCountRecord.AmountIncremented = sunAmountToIncrement;
            // Computed after the modifier is added and AmountUsed is reset, so the record reflects
            // the new modifier and a used amount of zero.
            sunCountRecord.TotalSun = SunCountCalculator.GetAvailableSun(sunCounter);
            sunCountRecord.PlayerId = entityId;
        }
    }
}
