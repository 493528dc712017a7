using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.AgeGate
{
    public class AgeTextViewMediator : Mediator
    {
        [Inject]
        public AgeTextView View { private get; set; }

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
        /// Shows every age change, including the initial slider value.
        /// </summary>
        private void HandleValueChange(int value)
        {
            View.SetAgeText(value);
        }
    }
}
