using strange.extensions.mediation.impl;
using BravoNor.Common;
using PvZ.SettingsScreen;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.AgeGate
{
    public class AgeGateLegalTextViewMediator : Mediator
    {
        private const string PRIVACY_NAME = "privacy";
        private const string TOS_NAME = "tos";
        private const string EULA_NAME = "eula";

        [Inject]
        public AgeGateLegalTextView View { private get; set; }

        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void OnRegister()
        {
            View.LinkTapped.AddListener(HandleLinkTapped);
        }

        public override void OnRemove()
        {
            View.LinkTapped.RemoveListener(HandleLinkTapped);
        }

        /// <summary>
        /// The argument is the link ID string from the text, matched exactly and case-sensitively
        /// against the three names.
        /// </summary>
        private void HandleLinkTapped(string linkNameHash)
        {
            // Stays empty for an unknown ID, which routes to the warning branch below.
            string destinationUrl = string.Empty;

            if (linkNameHash == PRIVACY_NAME)
            {
                destinationUrl = LegalUrlBuilder.GetLegalDocUrl(LegalUrlBuilder.LegalWebDoc.Privacy, LocaleProvider);
            }
            else if (linkNameHash == TOS_NAME)
            {
                destinationUrl = LegalUrlBuilder.GetLegalDocUrl(LegalUrlBuilder.LegalWebDoc.Tos, LocaleProvider);
            }
            else if (linkNameHash == EULA_NAME)
            {
                destinationUrl = LegalUrlBuilder.GetLegalDocUrl(LegalUrlBuilder.LegalWebDoc.Eula, LocaleProvider);
            }

            // An empty URL from the builder is also treated as unknown and logged instead of
            // opened.
            if (!string.IsNullOrEmpty(destinationUrl))
            {
                UnityEngine.Application.OpenURL(destinationUrl);
            }
            else
            {
                ChannelLogger.LogWarning("LOC", "Attempted to open unknown link in Age Gate dialog");
            }
        }
    }
}
