/*
 * Handles the record that marks the start of a triggered ability: it collects the records
 * belonging to that ability and queues the matching animations. A superpower first gets a primary
 * or secondary power activation animation, then the ability animation. If any of the ability's
 * records need card views loaded, history processing pauses and the ability animation holds its
 * commands until every load task finishes. PostProcessRecord then releases the commands and
 * resumes history.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public class TriggeredAbilityStartRecordProcessor
	{
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }
		[Inject]
		public HistoryProcessorModel HistoryProcessorModel { private get; set; }
		[Inject]
		public HistoryFilter HistoryFilter { private get; set; }
		[Inject]
		public TriggeredAbilityAnimationFactory AbilityAnimationFactory { private get; set; }
		[Inject]
		public InstanceManager InstanceManager { private get; set; }
		[Inject]
		public EntityModel EntityModel { private get; set; }
		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }
		[Inject]
		public HeroDataService HeroDataService { private get; set; }
		[Inject]
		public HistoryCreatedCardFinder HistoryPreloadCardFinder { private get; set; }
		[Inject]
		public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

		public void ProcessRecord(TriggeredAbilityStartRecord record)
		{
			// Read from the EffectEntityId key and passed to the filter as the number of following
			// records to scan.
			var innerRecordCount = record.GetInt(RecordKey.EffectEntityId);
			var cardEntityId = record.GetInt(RecordKey.SourceId);
			var abilityGroupId = record.GetInt(RecordKey.AbilityGroupId);

			var isFighter = CardTypeUtils.IsFighterCard(cardEntityId);
			var currentRecordIndex = HistoryProcessorModel.CurrentPositionInHistory;

			// Scanning starts at the record right after this one.
			PoolableList<DataBagRecord> relevantRecords = HistoryFilter.FilterRecordsByAbilityGroupId(cardEntityId, 
				innerRecordCount, currentRecordIndex + 1, abilityGroupId);

			// A fighter card with no matching records gets no animation, while any other card is
			// animated even with none.
			var shouldAddAnimation = !isFighter || relevantRecords.Count > 0;
			if (shouldAddAnimation)
				AddAnimation(cardEntityId, abilityGroupId, relevantRecords);

			// The pooled list is returned whether or not an animation was added.
			InstanceManager.Return(relevantRecords);
		}

		private void AddAnimation(int cardEntityId, int abilityGroupId, PoolableList<DataBagRecord> relevantRecords)
		{
			if (CardTypeUtils.IsSuperPower(cardEntityId))
			{
				AddSuperPowerAnimation(cardEntityId);
			}
			var anim = AddAbilityAnimation(abilityGroupId, cardEntityId, relevantRecords);
			var recordsForCardsToLoad = HistoryPreloadCardFinder.FindCardsToLoad(relevantRecords);
			var recordsForCardsToLoadOnReplace = HistoryPreloadCardFinder.FindCardsToLoadForReplace(relevantRecords);
			if (recordsForCardsToLoad.Count > 0 || recordsForCardsToLoadOnReplace.Count > 0)
			{
				// Pausing history makes later records wait until the needed cards are loaded.
				HistoryProcessorModel.Pause();
				anim.SetWaitForLoad();
				// When both lists have records, two tasks run and only the last one to finish
				// calls PostProcessRecord.
				var tasksLeft = (recordsForCardsToLoad.Count > 0 ? 1 : 0) + (recordsForCardsToLoadOnReplace.Count > 0 ? 1 : 0);
				// The lambda captures tasksLeft, so both load tasks count down one shared counter.
				System.Action<object> onTaskComplete = data => { if (--tasksLeft == 0) PostProcessRecord(data); };

				if (recordsForCardsToLoad.Count > 0)
				{
					LoadCardsTask loadCardsTask = LoadCardsTaskFactory.CreateLoadCardsTask(recordsForCardsToLoad,
						onTaskComplete, anim);
					loadCardsTask.Start();
				}
				if (recordsForCardsToLoadOnReplace.Count > 0)
				{
					LoadCardsTask loadCardsTask = LoadCardsTaskFactory.CreateLoadCardsTask(recordsForCardsToLoadOnReplace,
						onTaskComplete, anim);
					// Marks this second task to load views as replacements for existing ones
					// rather than as new views.
					loadCardsTask.ReplaceViewObject = true;
					loadCardsTask.Start();
				}
			}
		}

		/// <summary>
		/// Expects the ability animation that was given to the load task; the cast throws for any
		/// other object.
		/// </summary>
		public void PostProcessRecord(object data)
		{
			TriggeredAbilityEffectAnimation anim = (TriggeredAbilityEffectAnimation) data;

			anim.HandleCommandLoadComplete();
			HistoryProcessorModel.Resume();
		}

		private void AddSuperPowerAnimation(int cardEntityId)
		{
			var entity = EntityModel.GetEntityById(cardEntityId);
			int ownerId = entity.GetComponent<Owner>().OwnerId;
			// Whether this card is the owner's primary or secondary superpower decides which
			// activation animation plays.
			bool isPrimary = CardTypeUtils.IsPrimarySuperPowerForPlayer(cardEntityId, ownerId, HeroDataService);

			if (isPrimary)
			{
				PrimaryPowerActivateEffectAnimation animation = AnimationFactory
					.CreateEffectAnimation<PrimaryPowerActivateEffectAnimation>();
				animation.PlayerId = ownerId;
				AnimationQueue.AddAnimation(animation);
			}
			else
			{
				SecondaryPowerActivateEffectAnimation animation = AnimationFactory
					.CreateEffectAnimation<SecondaryPowerActivateEffectAnimation>();
				animation.PlayerId = ownerId;
				AnimationQueue.AddAnimation(animation);
			}
		}

		private TriggeredAbilityEffectAnimation AddAbilityAnimation(int abilityGroupId,
			int cardEntityId, IEnumerable<DataBagRecord> relevantRecords)
		{

			TriggeredAbilityEffectAnimation triggeredAbilityAnimation = AbilityAnimationFactory.CreateAbilityAnimation(abilityGroupId,
				cardEntityId,
				relevantRecords);
			// Queued after any superpower activation animation that AddAnimation added just before
			// it.
			AnimationQueue.AddAnimation(triggeredAbilityAnimation);
			return triggeredAbilityAnimation;
		}
	}
}
