/*
 * Opens the local mulligan screen, found through the non-entity view mapper, and passes it the
 * resource instantiator. The completion flag is set right after StartMulligan returns, so both
 * CanYield and IsCompleted turn true once OnStarted has run.
 */
using BravoNor.Utilities;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class StartMulliganAnimation : EffectAnimation
    {
        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        private bool AnimationsComplete;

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
            MulliganView view = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            view.StartMulligan(ResourceInstantiator);
            AnimationsComplete = true;
        }
    }
}
