/*
 * On start, looks up the local mulligan screen. Only if that screen is active does it end it,
 * visually and prematurely, with the injected destroyer and card deleter. Either way it completes
 * at once and dispatches CompleteSignal.
 */
namespace BravoNor.Game
{
    public class EndMulliganPrematurelyAnimation : EffectAnimation
    {
        private bool IsComplete;
        [Inject]
        public NonEntityViewMapper ViewMapper {private get; set;}

        [Inject]
        public ObjectLifecycleManager Destroyer {private get; set;}

        [Inject]
        public CardViewDeleter CardDeleter {private get; set;}

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        protected override void OnStarted()
        {
            MulliganView mulliganView = ViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            // If the screen is inactive nothing is done here, but the animation still completes.
            if (mulliganView.GetIsActive())
            {
                mulliganView.VisualEndMulligan();
                mulliganView.EndMulliganPrematurely(Destroyer, CardDeleter);
            }
            
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
