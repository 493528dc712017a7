/*
 * Plays a hero's Enter animation and reports completion only once the animator leaves the Enter
 * state. OnStarted fires the Enter trigger and registers an exit action. HandleTimelineEnded then
 * unregisters it, sets Complete and dispatches the completion signal.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
    public class HeroIntroEffectAnimation : EffectAnimation
    {
        public PlayerView PlayerView;
        
        private bool Complete;
    
        public override bool IsCompleted()
        {
            return Complete;
        }
    
        public override bool CanYield()
        {
            return Complete;
        }
    
        protected override void OnStarted()
        {
            var avatar = PlayerView.GetHeroView().GetAvatar();
            
            // The Enter trigger travels as TheBigReveal, which is what takes a Hidden avatar to
            // Visible.
            avatar.SetAnimationTrigger(AnimatorParameters.EnterTrigger.Id);
            avatar.RegisterForAnimationExitAction(AnimatorStates.EnterState.Id, HandleTimelineEnded);
        }
    
        private void HandleTimelineEnded(object unused, StateMachineBehaviourListener.AnimatorEventArgs args)
        {
            var avatar = PlayerView.GetHeroView().GetAvatar();
            avatar.UnRegisterForAnimationExitAction(AnimatorStates.EnterState.Id, HandleTimelineEnded);
            Complete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
