/*
 * Base class for effect animations that play a card's animator timeline and run queued game
 * commands at the timeline's animation events. Commands are added first. On start, a card in
 * either hand skips the timeline and runs all its commands at once; otherwise each fired event
 * runs the commands of its type, and the end of the timeline runs the rest. While WaitForLoad is
 * set, commands are held until HandleCommandLoadComplete is called. The animation dispatches
 * CompleteSignal only after both the timeline and every child command animation have finished.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Progression;

namespace BravoNor.Game
{
	public abstract class TimelineCommandEffectAnimation : EffectAnimation, CardViewProvider
	{
		[Inject]
		public AnimationEventCommandContainer CommandContainer { protected get; set; }
		[Inject]
		public EntityViewMapper EntityViewMapper { protected get; set; }
		[Inject]
		public LocalCardChecker LocalCardChecker { protected get; set; }

		protected readonly CardTimelinePlayer TimelinePlayer = new CardTimelinePlayer();

		public int SourceCardId;
		public List<AnimationEventType> FiredEvents = new List<AnimationEventType>();
		public AnimationParameter AnimParam;
		public AnimationParameter State;

		protected bool IsCardTimelineComplete;
		protected bool WaitForLoad;
		protected bool IsLocalCard;

		protected abstract RecordDataProvider GetRecordDataProvider();

		public virtual AnimationEventAction CreateAndAddCommandForRecord(DataBagRecord record)
		{
			return CommandContainer.CreateAndAddCommandForRecord(record, GetRecordDataProvider());
		}

		public virtual void AddCommand(AnimationEventAction command)
		{
			CommandContainer.AddCommand(command);
		}

		public override bool IsCompleted()
		{
			bool commandsComplete = CommandContainer.IsChildAnimationsComplete();
			return IsCardTimelineComplete && commandsComplete;
		}

		public override bool CanYield()
		{
			return IsCompleted();
		}

		public void SetIsLocalCard(bool isLocal)
		{
			IsLocalCard = isLocal;
		}

		protected override void OnStarted()
		{
			// Subscribed before any command runs, so the completion of the commands is not missed.
			CommandContainer.CompleteSignal.AddListener(HandleCommandsComplete);

			CardView cardView = EntityViewMapper.GetViewObject<CardView>(SourceCardId);
			if (LocalCardChecker.IsInLocalHand(cardView) || LocalCardChecker.IsInOpponentHand(cardView))
			{
				PlayNullTimeline();
			}
			else
			{
				PlayAnimatedTimeline(cardView);
			}
		}

		/// <summary>
		/// The card is in a hand, so there is no board animation to follow, and the timeline counts
		/// as finished at once.
		/// </summary>
		private void PlayNullTimeline()
		{
			if (!WaitForLoad)
			{
				CommandContainer.ExecuteRemainingCommands();
			}
			IsCardTimelineComplete = true;

			CheckForCompletion();
		}

		private void PlayAnimatedTimeline(CardView card)
		{
			TimelinePlayer.Card = card;

			TimelinePlayer.AnimParam = AnimParam;
			TimelinePlayer.State = State;
			TimelinePlayer.CompleteSignal.AddListener(HandleTimelineComplete);
			TimelinePlayer.EventSignal.AddListener(HandleAnimationEvent);
			TimelinePlayer.Start();
		}

		protected virtual void HandleCommandsComplete()
		{
			CommandContainer.CompleteSignal.RemoveListener(HandleCommandsComplete);

			CheckForCompletion();
		}

		protected virtual void HandleAnimationEvent(AnimationEventData eventData)
		{
			// An event type that applies a target reaction may fire only once, and a repeat is
			// logged and skipped. Events without a target reaction may repeat.
			if (eventData.ApplyTargetReaction && FiredEvents.Contains(eventData.EventType))
			{
				UnityLogger.GetInstance().LogError("Already fired event of type: " + eventData.EventType);
				return;
			}

			// While loading, this event's commands are not run here. They are left for
			// ExecuteRemainingCommands at the end of the timeline or when loading completes.
			if (!WaitForLoad)
			{
				CommandContainer.ExecuteAllCommandsOfType(eventData.EventType, eventData.EventId);
				if (!FiredEvents.Contains(eventData.EventType))
				{
					FiredEvents.Add(eventData.EventType);
				}
			}
		}

		protected virtual void HandleTimelineComplete()
		{
			if (!WaitForLoad)
			{
				CommandContainer.ExecuteRemainingCommands();
			}
			// The listeners are removed so that the TimelinePlayer no longer calls back into this
			// animation.
			TimelinePlayer.End();
			TimelinePlayer.CompleteSignal.RemoveListener(HandleTimelineComplete);
			TimelinePlayer.EventSignal.RemoveListener(HandleAnimationEvent);
			IsCardTimelineComplete = true;

			CheckForCompletion();
		}
		public void SetWaitForLoad()
		{
			WaitForLoad = true;
		}
		/// <summary>
		/// Clears the hold set by SetWaitForLoad, once the cards the commands need have been
		/// loaded.
		/// </summary>
		public void HandleCommandLoadComplete()
		{
			WaitForLoad = false;

			// If the card is still animating then it will execute the records as they are fired.
			if (IsCardTimelineComplete)
			{
				CommandContainer.ExecuteRemainingCommands();
			}
		}

		/// <summary>
		/// Called from both the timeline path and the command path, so whichever finishes last
		/// triggers the dispatch.
		/// </summary>
		private void CheckForCompletion() 
		{
			if (IsCompleted())
			{
				CompleteSignal.Dispatch(this);
			}

		}

		/// <summary>
		/// Looked up on each access, so it returns the view currently mapped to SourceCardId.
		/// </summary>
		public CardView CardView
		{
			get { return EntityViewMapper.GetViewObject<CardView>(SourceCardId); }
		}
	}
}
