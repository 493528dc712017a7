/*
 * Builds triggered-ability animations from the records an ability produced, and marks each record
 * as processed so the history pipeline does not handle it again. Draw-card records are gathered
 * into one combined command; every other record becomes its own command.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{

	public class TriggeredAbilityAnimationFactory
	{
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public HistoryProcessorModel HistoryProcessorModel { private get; set; }
		[Inject]
		public LocalCardChecker LocalCardChecker { private get; set; }
		[Inject]
		public AnimationEventActionFactory EventActionFactory { private get; set; }

		public virtual TriggeredAbilityEffectAnimation CreateAbilityAnimation(int abilityGroupId, int cardId,
			IEnumerable<DataBagRecord> records)
		{
			return CreateAbilityAnimation(abilityGroupId, cardId, records, false);
		}

		/// <summary>
		/// Same as CreateAbilityAnimation, but flags the animation so the card's on-death animator
		/// bool is set when it starts.
		/// </summary>
		public virtual TriggeredAbilityEffectAnimation CreateOnSelfDeathAbilityAnimation(int abilityGroupId,
			int cardId, IEnumerable<DataBagRecord> records)
		{
			return CreateAbilityAnimation(abilityGroupId, cardId, records, true);
		}

		private TriggeredAbilityEffectAnimation CreateAbilityAnimation(int abilityGroupId, int cardId,
			IEnumerable<DataBagRecord> records, bool isTriggeringOnDeath)
		{
			TriggeredAbilityEffectAnimation animation = AnimationFactory.CreateEffectAnimation<TriggeredAbilityEffectAnimation>();
			animation.SetIsLocalCard(LocalCardChecker.IsCardLocal(cardId));
			animation.AbilityGroupId = abilityGroupId;
			animation.IsTriggeringOnDeathAbility = isTriggeringOnDeath;
			animation.SourceCardId = cardId;
			List<DrawCardRecord> drawRecords = new List<DrawCardRecord>();
			foreach (var record in records)
			{
				DrawCardRecord drawCardRecord = record as DrawCardRecord;
				// Non-draw records each become a command right away, while draw records are held
				// back so they can be merged.
				if (drawCardRecord == null)
				{
					animation.CreateAndAddCommandForRecord(record);
				}
				else
				{
					drawRecords.Add(drawCardRecord);
				}
				HistoryProcessorModel.MarkRecordAsProcessed(record);
			}
			// The merged draw command is added after all the other commands, and only when at
			// least one draw record was found.
			if (drawRecords.Count > 0)
			{
				AnimationEventAction drawCommand = EventActionFactory.CreateCommandForDrawCardRecords(drawRecords);
				animation.AddCommand(drawCommand);
			}
			return animation;
		}
	}
}
