/*
 * Fires AbilityOneTrigger on a blocking card's avatar and completes at once: OnStarted dispatches
 * CompleteSignal itself, and IsCompleted and CanYield always return true. CardId must be set
 * before the animation starts.
 */
namespace BravoNor.Game
{
    public class MinHealthBlockEffectAnimation : EffectAnimation
    {
        [Inject]
        public EntityViewMapper EntityViewMapper
        {
            private get;
            set;
        }
        
        public int CardId;
        
        public override bool IsCompleted()
        {
            return true;
        }
        
        public override bool CanYield()
        {
            return true;
        }
        
        protected override void OnStarted()
        {
            CardView cardView = EntityViewMapper.GetViewObject<CardView>(CardId);
            cardView.GetAvatar().SetTrigger(AnimatorParameters.AbilityOneTrigger);
            CompleteSignal.Dispatch(this);   
        }
    }
}
