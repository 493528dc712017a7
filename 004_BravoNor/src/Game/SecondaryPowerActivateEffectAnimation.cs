/*
 * When started, this effect animation looks up the player's view by PlayerId, triggers its
 * secondary power animation and dispatches completion at once. IsCompleted and CanYield always
 * return true, so it counts as finished once the trigger is sent.
 */
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class SecondaryPowerActivateEffectAnimation : EffectAnimation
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
            view.SecondaryPowerActivate();
            CompleteSignal.Dispatch(this);
        }
    }
}
