/*
 * Builds the version label on registration by translating a localisation key and inserting the
 * build version into the translated text.
 */
using BravoNor.Multiplayer.Config;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class BuildViewMediator : Mediator
    {
        [Inject]
        public BuildView View { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        /// <summary>
        /// The translated text is used as a format string. It must contain a {0} placeholder for
        /// the version; a higher placeholder such as {1} makes string.Format throw a
        /// FormatException.
        /// </summary>
        private const string BUILD_VERSION = "BUILD_VERSION";

        public override void OnRegister()
        {
            string locString = LocalizationMapper.TranslateString(BUILD_VERSION);
            string translatedString = string.Format(locString, BuildInfoProvider.GetBuildVersion());

            View.SetVersionText(translatedString);
        }
    }
}
