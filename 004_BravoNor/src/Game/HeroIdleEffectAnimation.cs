/*
 * When started, this effect animation looks up the player's view by PlayerId, applies the stored
 * IdleType to it and dispatches completion at once. IsCompleted and CanYield always return true,
 * so the idle change is treated as done immediately.
 */
using strange.extensions.injector.api;

namespace BravoNor.Game
{    public class HeroIdleEffectAnimation : EffectAnimation
    {    
        public int PlayerId;
        public IdleType IdleType;
        
        [Inject]
        public EntityViewMapper EntityViewMap {private get; set;}
    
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
            var heroView = EntityViewMap.GetViewObject<PlayerView>(PlayerId);
            heroView.SetIdle(IdleType);
            CompleteSignal.Dispatch(this);
        }
    }
}
