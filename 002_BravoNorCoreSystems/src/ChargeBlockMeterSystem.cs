/*
 * Charges a SuperBlocker's block meter and logs the change. The router hands each
 * ChargeBlockMeterEffect to ProcessEffect, which lets HeroBlockMeterModifier compute the new meter
 * value. History gets a record only when the value moved.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ChargeBlockMeterSystem : EffectSystem
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HeroBlockMeterModifier HeroBlockMeterModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ChargeBlockMeterEffect>(ProcessEffect);
        }

        public void ProcessEffect(ChargeBlockMeterEffect effect)
        {
            var entity = EntityModel.GetEntityById(effect.TargetId);
            var superBlocker = entity.GetComponent<SuperBlocker>();
            // The value is captured before charging because ChargeMeter returns the new value, and
            // the comparison needs both.
            var prevMeterValue = superBlocker.MeterValue;
            var result = HeroBlockMeterModifier.ChargeMeter(superBlocker, effect.ChargeAmount);

            // If the charge leaves the meter where it was, no record is written. For example, a
            // meter at 4 that is charged and still returns 4 produces nothing.
            if (result != prevMeterValue)
            {
                RecordChargeBlockMeter(result, entity.Id, effect);
            }
        }

        private void RecordChargeBlockMeter(int meterValue, int playerId, Effect effect)
        {
            var record = History.AddRecord<ChargeBlockMeterRecord>();
            // PlayerId is the id of the target entity whose SuperBlocker was charged.
            record.PlayerId = playerId;
            record.BlockMeterValue = meterValue;
            record.SourceId = effect.SourceId;
            record.TargetId = effect.TargetId;
            record.EffectEntityId = effect.EffectEntityId;
        }
    }
}
