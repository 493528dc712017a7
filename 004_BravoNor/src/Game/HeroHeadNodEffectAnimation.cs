/*
 * When started, this effect animation looks up the player's view by PlayerId, makes it nod and
 * dispatches completion at once. IsCompleted and CanYield always return true, so it finishes as it
 * starts.
 */
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroHeadNodEffectAnimation : EffectAnimation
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
            view.HeadNod();
            CompleteSignal.Dispatch(this);
        }
    }
}
