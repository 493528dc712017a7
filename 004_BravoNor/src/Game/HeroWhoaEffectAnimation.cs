/*
 * When started, this effect animation looks up the player's view by PlayerId, plays its Whoa
 * reaction and dispatches completion at once. IsCompleted and CanYield always return true, so the
 * reaction never holds up completion.
 */
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroWhoaEffectAnimation : EffectAnimation
    {    
        public int PlayerId;  
    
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
            var view = EntityViewMap.GetViewObject<PlayerView>(PlayerId);
            view.Whoa();
            CompleteSignal.Dispatch(this);
        }
    }
}
