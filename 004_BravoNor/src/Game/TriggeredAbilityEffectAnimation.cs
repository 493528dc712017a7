/*
 * Plays a card's ability animation for one ability group and runs that ability's commands through
 * the base timeline flow. Before starting, it picks the animator trigger and state from the group
 * index, flips the attack direction for bidirectional animations on the opponent's cards, places
 * burst cards as one-time effects and flags on-death triggers.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	public class TriggeredAbilityEffectAnimation : TimelineCommandEffectAnimation
	{
		[Inject]
		public CardTextGenerator CardTextGenerator { private get; set; }
		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }
		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }
		[Inject]
		public GameModel GameModel { private get; set; }
		[Inject]
		public BravoNor.Cheats.DebugConfig DebugConfig { private get; set; }

		// AbilityFirst = 0, AbilitySecond = 1, etc
		public int AbilityGroupId;
		public bool IsTriggeringOnDeathAbility;

		protected override RecordDataProvider GetRecordDataProvider()
		{
			return FullDamageRecordDataProvider.GetInstance();
		}

		protected override void OnStarted()
		{
			CardView view = EntityViewMapper.GetViewObject<CardView>(SourceCardId);
			ApplyCorrectAbilityAnimationState(view);
			bool isBurstCard = CardTypeUtils.IsBurstCard(SourceCardId);
			if (isBurstCard)
			{
				view.HandlePlayedAsOneTimeEffect();
				view.GetAvatar().PositionAsOneTimeEffect(GameModel.IsLocalPlayerPlants());
			}

			if (IsTriggeringOnDeathAbility)
			{
				Animator animator = view.GetAvatar().GetAnimator();
				animator.SetBool(AnimatorParameters.TriggeringOnDeathBool.Id, true);
			}

			// The animator parameters are set before base.OnStarted, which starts the timeline
			// using AnimParam and State.
			base.OnStarted();
		}

		public override bool CanYield()
		{
			// With the debug option on, the queue may move on as soon as the commands finish,
			// without waiting for the card's timeline. On-death abilities always wait for full
			// completion.
			if (DebugConfig.UseFasterAbilityAnimations && !IsTriggeringOnDeathAbility)
			{
				return CommandContainer.IsChildAnimationsComplete();
			}
			else
			{
				return IsCompleted();
			}
		}

		private void ApplyCorrectAbilityAnimationState(CardView view)
		{
			Animator animator = view.GetAvatar().GetAnimator();
			bool isBidirectional = view.GetAvatar().IsBidirectionAbilityAnimation();
			// AttackDown is true only for a non-local card whose ability animation is
			// bidirectional.
			animator.SetBool(AnimatorParameters.AttackDown.Id, !IsLocalCard && isBidirectional);

			// Only groups 0 and 1 are mapped. For any other id, AnimParam and State keep whatever
			// values they already had.
			if (AbilityGroupId == 0)
			{
				AnimParam = AnimatorParameters.AbilityOneTrigger;
				State = AnimatorStates.AbilityOneState;
			}
			else if (AbilityGroupId == 1)
			{
				AnimParam = AnimatorParameters.AbilityTwoTrigger;
				State = AnimatorStates.AbilityTwoState;
			}
		}

		public override string Print()
		{
			string englishName = CardTextGenerator.GetName(SourceCardId);
			string name = LocalizationMapper.TranslateString(englishName);

			string log = GetType().Name + "\n";
			log += "Card Name: " + name + "\n";
			log += "Anim Param: " + AnimParam + "\n";
			log += "State: " + State + "\n";
			log += "IsTimelineComplete: " + IsCardTimelineComplete + "\n";
			log += "IsCommandsComplete: " + CommandContainer.IsChildAnimationsComplete() + "\n";
			return log;
		}
	}
}
