/*
 * Decides when a player's block meter charge is animated. For each charge record it finds the
 * first damage record and the first block record from the current history position, and keeps only
 * those aimed at the same player. The charge is then stored as the next meter value, left alone,
 * or queued as a meter animation right away, depending on which record comes first.
 */
namespace BravoNor.Game
{
    public class ChargeBlockMeterRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        public virtual void ProcessRecord(Engine.Records.ChargeBlockMeterRecord record)
        {
            var entityId = record.GetInt(Engine.Records.RecordKey.PlayerId);
            var startingBlock = record.GetInt(Engine.Records.RecordKey.BlockMeterValue);

            var playerView = EntityViewMapper.GetViewObject<PlayerView>(entityId);

            var currentPosition = HistoryProcessorModel.CurrentPositionInHistory;
            var damageRecord = HistoryFilter.FindFirstRecordOfType<Engine.Records.DamageRecord>(currentPosition);
            // FoundPositionInHistory is read right after each search because the next search
            // overwrites it. Swapping these lines would pair the damage record with the block
            // record's position.
            var damageRecordPosition = HistoryFilter.FoundPositionInHistory;
            var blockRecord = HistoryFilter.FindFirstRecordOfType<Engine.Records.BlockRecord>(currentPosition);
            var blockRecordPosition = HistoryFilter.FoundPositionInHistory;

            var isValidDamageRecord = null != damageRecord && damageRecord.TargetId == entityId;
            var isValidBlockRecord = null != blockRecord && blockRecord.TargetId == entityId;
            // The second flag negates MeterChargeIsFollowedByBlock, so it is true when there is no
            // valid block record or a valid damage record comes before it. Example: damage at 12
            // and block at 15 counts as followed by damage, so the value is stored. Block at 10
            // and damage at 12 makes both flags false, so nothing is done. With neither record
            // aimed at this player, the animation is queued at once.
            var shouldBeAnimatedWithDamageLater = MeterChargeIsFollowedByDamage(isValidDamageRecord, isValidBlockRecord,
                damageRecordPosition, blockRecordPosition);
            var shouldBeAnimatedWithBlockLater = !MeterChargeIsFollowedByBlock(isValidDamageRecord, isValidBlockRecord,
                damageRecordPosition, blockRecordPosition);

            if (shouldBeAnimatedWithDamageLater)
            {
                playerView.SetNextMeterValue(startingBlock);
            }
            else if (shouldBeAnimatedWithBlockLater)
            {
                var animation = playerView.CreateChargeMeterAnimation(EffectAnimationFactory, startingBlock);
                AnimationQueue.AddAnimation(animation);
            }
        }

        private static bool MeterChargeIsFollowedByBlock(bool isValidDamageRecord, bool isValidBlockRecord,
            int damageRecordPosition, int blockRecordPosition)
        {
            return (!isValidDamageRecord && isValidBlockRecord) ||
                   (isValidBlockRecord && damageRecordPosition > blockRecordPosition);
        }

        private static bool MeterChargeIsFollowedByDamage(bool isValidDamageRecord, bool isValidBlockRecord,
            int damageRecordPosition, int blockRecordPosition)
        {
            return (isValidDamageRecord && !isValidBlockRecord) ||
                (isValidDamageRecord && damageRecordPosition < blockRecordPosition);
        }
    }
}
