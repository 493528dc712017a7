using strange.extensions.mediation.impl;

namespace BravoNor.AgeGate
{
    public class AgeGraphicViewMediator : Mediator
    {
        [Inject]
        public AgeGraphicView View { private get; set; }

        [Inject]
        public AgeValueChangedSignal AgeValueChangedSignal { private get; set; }

        public override void OnRegister()
        {
            AgeValueChangedSignal.AddListener (HandleValueChange);
        }

        public override void OnRemove()
        {
            AgeValueChangedSignal.RemoveListener(HandleValueChange);
        }

        /// <summary>
        /// Passes every age change straight to the view with no range check.
        /// </summary>
        private void HandleValueChange(int value)
        {
            View.SetSpriteByAge(value);
        }
    }
}
