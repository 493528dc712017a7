/*
 * Forwards each SetFadeStateSignal dispatch to FadeLayersView, unpacking the values into
 * SetFadeState's arguments. The listener is added on register and removed on remove, so it is
 * active only while the mediator is registered.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.UI
{
    public class FadeLayersViewMediator : Mediator
    {
        [Inject]
        public FadeLayersView View { private get; set; }

        [Inject]
        public SetFadeStateSignal FadeSignal { private get; set; }

        public override void OnRegister()
        {
            FadeSignal.AddListener(SetFadeStateOnView);
        }

        public override void OnRemove()
        {
            FadeSignal.RemoveListener(SetFadeStateOnView);
        }

        private void SetFadeStateOnView(FadeStateValues values)
        {
            View.SetFadeState(values.IsFaded,
                              values.Layer,
                              values.FadeAlpha,
                              values.ToBackdrop);
        }
    }
}
