using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    /// <summary>
    /// Plays one animation trigger on a card's frame and avatar. It relays the avatar's animation
    /// events through EventSignal and fires CompleteSignal when the avatar leaves the animator
    /// state State. Card, AnimParam and State must be set before Start. End removes the listeners
    /// that Start added.
    /// </summary>
    public class CardTimelinePlayer
    {
        public CardView Card;
        public AnimationParameter AnimParam;
        public AnimationParameter State;
        public readonly Signal CompleteSignal = new Signal();
        public readonly Signal<AnimationEventData> EventSignal = new Signal<AnimationEventData>();

        public CardTimelinePlayer()
        {
        }

        public void Start()
        {
            CardAvatarView avatarView = Card.GetAvatar();
            var animator = avatarView.GetAnimator();
            // An avatar animator with no parameters completes at once and registers nothing.
            if (animator.parameters.Length == 0)
            {
                CompleteSignal.Dispatch();
                return;
            }
            CardFrameView frameView = Card.GetFrame();
            frameView.SetTrigger(AnimParam);
            avatarView.SetTrigger(AnimParam);
            avatarView.GetAnimationEventSignal().AddListener(EventSignal.Dispatch);
            // The end is detected when the State animator state is exited. The registration stays
            // in place after it fires, until End removes it.
            avatarView.GetStateChangeListener().RegisterExitAction(State.Id, HandleAnimationEnd);
        }

        private void HandleAnimationEnd(object unused, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            CompleteSignal.Dispatch();
        }

        public void End()
        {
            CardAvatarView avatarView = Card.GetAvatar();
            avatarView.GetStateChangeListener().UnRegisterExitAction(State.Id, HandleAnimationEnd);
            avatarView.GetAnimationEventSignal().RemoveListener(EventSignal.Dispatch);
        }
    }
}
