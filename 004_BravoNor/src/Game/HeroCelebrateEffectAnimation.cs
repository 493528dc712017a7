/*
 * When started, this effect animation looks up the player's view by PlayerId, tells it to
 * celebrate and dispatches completion at once. IsCompleted and CanYield always return true, so it
 * reports itself finished as soon as it starts.
 */
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroCelebrateEffectAnimation : EffectAnimation
    {
        public int PlayerId;

        [Inject]
        public EntityViewMapper EntityViewMap { private get; set; }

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
            heroView.Celebrate();
            CompleteSignal.Dispatch(this);
        }
    }
}
