/*
 * Animates a drawn card into its hand. On start it resolves the card view by id, shows the card
 * and updates three audio parameters if the card is local, or hides it otherwise. It then snaps
 * the card to a start scale and an offset from the hand and runs the scale and move tweens at
 * once. When the move tween ends, the card is handed to the hand, the optional tooltip is shown,
 * and the animation reports itself complete.
 */
using BravoNor.Core.Utilities;
using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game{
	public class RegularDrawSuperpowerAnimation : EffectAnimation
	{
		public int CardId;
		public SuperblockHandView Hand;
		public DrawSuperblockAnimationConfig AnimationConfig;
	
		private CardToolTipViewComponent ToolTipView;
		private CardView Card;
		/// <summary>
		/// Both CanYield and IsCompleted return this flag, so the animation neither yields nor
		/// completes until the move tween has finished.
		/// </summary>
		private bool AnimationsComplete = false;
	
		[Inject]
		public TweenFactory TweenFactory { private get; set; }
		[Inject]
		public EntityViewMapper ViewMapper { private get; set; }
		[Inject] 
		public LocalCardChecker LocalCardChecker { private get; set; }
		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }
		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }
		[Inject]
		public AudioUtils AudioUtils { private get; set; }
		
		/// <summary>
		/// The tooltip is only shown if this is called before the move tween completes; without it
		/// the card lands with no tooltip.
		/// </summary>
		public virtual void SetToolTip(CardToolTipViewComponent toolTipView)
		{
			ToolTipView = toolTipView;
		}
	
		public override bool CanYield()
		{
			return AnimationsComplete;
		}
	
		public override bool IsCompleted()
		{
			return AnimationsComplete;
		}
	
		protected override void OnStarted()
		{
			Card = ViewMapper.GetViewObject<CardView>(CardId);

			bool myCard =LocalCardChecker.IsCardLocal(Card);
			
			if (myCard)
			{
				Card.ShowInHand();
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTDRAWNTYPERTPC,AudioUtils.GetAudioCardType(CardId));
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDDEFENSERTPC, CardTypeUtils.GetCardHealth(CardId));
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDATTACKRTPC, CardTypeUtils.GetCardAttack(CardId));
			}
			else
			{
				Card.HideInHand();
			}

			var cardObject = Card.GetGameObject();
			// The start pose is set before the tweens are created, so both tweens run from these
			// values to the end values in AnimationConfig.
			cardObject.transform.localScale = AnimationConfig.StartScale;
			cardObject.transform.position = Hand.GetGameObject().transform.position + AnimationConfig.StartPositionOffsetFromHand;

			// There is no separate intro step; the end tweens begin in the same call as the start
			// pose is set.
			HandleIntroComplete();
		}
	
		private void HandleIntroComplete()
		{
			var cardObject = Card.GetGameObject();
			var cardDestination = Hand.GetGameObject().transform.position + AnimationConfig.EndPositionOffsetFromHand;
		
			var scaleDescriptor = TweenFactory.Scale(cardObject, AnimationConfig.EndScale, AnimationConfig.AnimationTime);
			scaleDescriptor.tweenType = AnimationConfig.ScaleCurve;
		
			var moveDescriptor = TweenFactory.Move(cardObject, cardDestination, AnimationConfig.AnimationTime);
			moveDescriptor.tweenType = AnimationConfig.MoveCurve;
			// Only the move tween signals completion; the scale tween uses the same AnimationTime,
			// so both finish together unless their curves are configured otherwise.
			moveDescriptor.onComplete += HandleAnimationComplete;
		}
	
		private void HandleAnimationComplete()
		{		
			// The card is queued as drawn and then owned by the hand, in that order, before the
			// tooltip reads its final position.
			Hand.AddCardToBeDrawn(Card);
			Hand.OwnCard(Card);
		
			if(ToolTipView != null)
			{
				ToolTipView.Show(Card.GetCardEntityId());
				ToolTipView.UpdatePositionFromCard(Card.GetGameObject().transform.position);
			}
		
			AnimationsComplete = true;
		}
	}
}
