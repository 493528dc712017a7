/*
 * Returns a card from a lane to a hand. On start it resolves the card, hand and lane views from
 * their ids, plays the bounce sound, and either shows the card and refreshes its playability if it
 * is local or hides it. It then removes the card from the lane, gives it to the hand, and
 * repositions the hand's cards. The animation completes only when the hand next reports itself
 * idle.
 */
namespace BravoNor.Game
{
	public class ReturnToHandFromPlayAnimation : EffectAnimation
	{
		private const float MINIMUM_DISTANCE_BEFORE_SNAPPING = 1.0f;
		private const float ANIMATION_SPEED = 0.08f;
		private const float SHOW_TOOL_TIP_TIME = 1.0f;

		private const string BOUNCE_AUDIO_EVENT = "Play_UI_Playable_Card_ReturnToHand";
	
		public int HandId;
		public int CardId;
		public int LaneId;
	
		private bool IsComplete;
	
		private HandView Hand ;
		private LaneViewController Lane ;

		[Inject]
		public EntityViewMapper EntityViewMapper { private get; set; }
		[Inject] 
		public LocalCardChecker LocalCardChecker { private get; set; }
		[Inject]
		public CardPlayabilitySetter CardPlayabilitySetter { private get; set; }
		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }
	
		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		/// <summary>
		/// Set on start from CardId; it is null until the animation has started.
		/// </summary>
		public CardView CardView { get; private set; }

		protected override void OnStarted()
		{
			InitializeViewComponents();
			SoundManager.GenericSoundEvent(BOUNCE_AUDIO_EVENT);

			bool isCardLocal = LocalCardChecker.IsCardLocal(CardView);

			if (isCardLocal)
			{
				CardView.ShowInHand();
				CardPlayabilitySetter.SetCardPlayability(CardView);
			}
			else
			{
				CardView.HideInHand();
			}

			Lane.RemoveFromLane(CardView);
			// The card is removed from the lane before the hand takes it, and the hand repositions
			// only after owning it, so the layout includes the returned card.
			Hand.AddCardToBeDrawn(CardView);
			Hand.OwnCard(CardView);
			Hand.RepositionCards();
			// Completion is deferred to the hand's idle callback, so IsCompleted and CanYield stay
			// false while the hand is still animating.
			Hand.CallWhenIdle(OnComplete);
		}

		private void InitializeViewComponents()
		{
			CardView = EntityViewMapper.GetViewObject<CardView>(CardId);
			Hand = EntityViewMapper.GetViewObject<HandView>(HandId);
			Lane = EntityViewMapper.GetViewObject<LaneViewController>(LaneId);
		}

		private void OnComplete()
		{
			IsComplete = true;
			// Besides setting the flag, the animation announces completion through CompleteSignal.
			CompleteSignal.Dispatch(this);
		}
	}
}
