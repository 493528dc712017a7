/*
 * Turns a redirect-ability start record into one queued effect animation. ProcessRecord reads the
 * trigger, redirector and ability group ids and asks the history filter for records matching the
 * original source, trigger and ability group. It passes those records to AddAbilityAnimation,
 * which adds a self-damage event for each qualifying damage record, marks each filtered record as
 * processed and then queues the animation.
 */
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using System.Collections.Generic;

namespace Assets.Scripts.Game
{
	public class RedirectAbilityStartRecordProcessor
	{
		[Inject] public HistoryProcessorModel HistoryProcessorModel { private get; set; }
        [Inject] public HistoryFilter HistoryFilter { private get; set; }
        [Inject] public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject] public EffectAnimationQueue AnimationQueue { private get; set; }

		public void ProcessRecord(RedirectAbilityStartRecord record)
		{
			int triggerId = record.GetEntityId(RecordKey.EffectEntityId);
			int redirectorEntityId = record.GetEntityId(RecordKey.SourceId);
			int abilityGroupId = record.GetEntityId(RecordKey.AbilityGroupId);
			int lastPositionInHistoryToSearch = HistoryProcessorModel.CurrentPositionInHistory;
		    // The filter receives the current history position plus one, together with the
		    // record's original source id rather than the redirector id read above.
		    var relevantRecords = HistoryFilter.FilterRecordsByAbilityGroupId(record.OriginalSourceId, triggerId, lastPositionInHistoryToSearch + 1, abilityGroupId);
            AddAbilityAnimation(redirectorEntityId, abilityGroupId, relevantRecords);
		}

        private void AddAbilityAnimation(int redirectorEntityId, int abilityGroupId, IEnumerable<DataBagRecord> relevantRecords)
		{
			var anim = AnimationFactory.CreateEffectAnimation<RedirectAbilityEffectAnimation>();
			anim.SourceCardId = redirectorEntityId;
            anim.AbilityGroupId = abilityGroupId;

			foreach (var record in relevantRecords)
			{
                if (IsSelfTargetingDamageRecord(redirectorEntityId, record))
				{
					anim.CreateAndAddRedirectDamageToSelfAnimationEvent((DamageRecord)record);
				}

                // Runs for every filtered record, including ones that added no event.
                HistoryProcessorModel.MarkRecordAsProcessed(record);
			}

			AnimationQueue.AddAnimation(anim);
		}

		private bool IsSelfTargetingDamageRecord(int selfEntityId, DataBagRecord effectRecord)
		{
			var damageRecord = effectRecord as DamageRecord;
			if (damageRecord == null)
			{
				return false;
			}

			if (damageRecord.TargetId != selfEntityId)
			{
				return false;
			}

			// A damage record with an amount of 0 or less gets no event even when it targets the
			// redirector.
			if (damageRecord.DamageAmount <= 0)
			{
				return false;
			}

			return true;
		}
	}
}
