/*
 * Opens the legal document chosen on its view. It builds the address from the current locale and
 * hands it to Unity's Application.OpenURL.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using UnityEngine;
using PvZ.SettingsScreen;

namespace BravoNor.SettingsScreen
{
    public class ViewLegalUrlButtonViewMediator : Mediator
    {
        [Inject]
        public ViewLegalUrlButtonView View { private get; set; }

        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClick);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClick);
        }

        private void HandleButtonClick()
        {
            // DocType is read at press time and the locale is read inside the builder, so each
            // press reflects the current document choice, country and language.
            UnityEngine.Application.OpenURL(LegalUrlBuilder.GetLegalDocUrl(View.DocType, LocaleProvider));
        }
    }
}
