/*
 * Plays a card's death as an effect animation. On start it looks up the card view, dispatches the
 * discard signal, and, for a gravestone, waits for the card's gravestone handling to call back. It
 * then runs the avatar's die animation and starts the frame's die animation from the avatar's
 * die-state exit. The card is deleted when the frame's die state exits, and completion is reported
 * only after that deletion.
 */
using System;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class DestroyCardEffectAnimation : EffectAnimation, CardViewProvider
    {
        /// <summary>
        /// Set by the creator before start and used to find the card view through EntityViewMapper.
        /// </summary>
        public int DestroyedCardId;
        /// <summary>
        /// When true, the avatar and frame die sequence starts only once HandleDiedAsGravestone
        /// invokes the callback.
        /// </summary>
        public bool WasGravestone;

        private CardView DestroyedCard;
        private bool IsComplete;

        [Inject]
        public CardViewDeleter CardDeleter { private get; set; }

        [Inject]
        public DiscardFromPlaySignal DiscardSignal { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        public CardView CardView
        {
            // Null until OnStarted has looked up the view.
            get { return DestroyedCard; }
        }

        protected override void OnStarted()
        {
            DestroyedCard = EntityViewMapper.GetViewObject<CardView>(DestroyedCardId);
            DiscardSignal.Dispatch(DestroyedCard.GetCardEntityId());

            if (WasGravestone)
            {
                DestroyedCard.HandleDiedAsGravestone(StartAvatarAndFrameDie);
            }
            else
            {
                StartAvatarAndFrameDie();
            }
        }

        private void StartAvatarAndFrameDie()
        {
            CardAvatarView avatar = DestroyedCard.GetAvatar();
            // Both exit listeners are registered before avatar.Die, so the chain is in place
            // before the avatar's die state can exit.
            avatar.GetStateChangeListener()
                  .RegisterExitAction(AnimatorStates.DieState.Id, HandleAvatarDieComplete);

            CardFrameView frame = DestroyedCard.GetFrame();
            frame.GetStateChangeListener()
                 .RegisterExitAction(AnimatorStates.DieState.Id, HandleFrameDieComplete);

            avatar.Die();
        }

        private void HandleAvatarDieComplete(Object sender, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            // The frame dies only after the avatar's die state has exited, so the two die
            // animations play one after the other.
            CardFrameView frame = DestroyedCard.GetFrame();
            frame.Die();
        }

        private void HandleFrameDieComplete(Object sender, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            CardAvatarView avatarView = DestroyedCard.GetAvatar();
            // Both handlers are removed before the card is deleted, so no later die-state exit on
            // these views reaches this animation.
            avatarView.GetStateChangeListener()
                      .UnRegisterExitAction(AnimatorStates.DieState.Id, HandleAvatarDieComplete);

            CardFrameView frameView = DestroyedCard.GetFrame();
            frameView.GetStateChangeListener()
                     .UnRegisterExitAction(AnimatorStates.DieState.Id, HandleFrameDieComplete);

            CardDeleter.DeleteCard(DestroyedCard);
            IsComplete = true;
        }
    }
}
