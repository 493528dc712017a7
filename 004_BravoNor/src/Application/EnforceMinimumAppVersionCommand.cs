/*
 * Compares the running build version against a minimum version read from GATS. When the build is
 * lower, it instantiates the out-of-date prefab and fills its header and message with localized
 * strings whose keys also come from GATS. Both versions are packed with BuildVersionParser:
 * current "1.2.3" gives 1002003 and minimum "1.3.0" gives 1003000, so that check fails. A missing
 * minimum defaults to the empty string, which packs to 0, so no non-negative current rank fails.
 */
using BravoNor.LandingScreen;
using BravoNor.Utilities;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Application {
    public class EnforceMinimumAppVersionCommand : TimedCommand {
        const string PREFAB_PATH = "Bootstrap/AppOutOfDate";
        public const string MIN_APP_VERISON_GATS_KEY = "MinimumAppVersion";
        public const string HEADER_TEXT_GATS_KEY = "MinimumAppVersionHeaderTextKey";
        public const string MESSAGE_TEXT_GATS_KEY = "MinimumAppVersionTextKey";

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }
 
        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject(AppContext.AppRootBindingNames.ResourceLoader)]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        protected override void OnExecute () {
            if( FailsMinimumAppVersion() && IsNotEditor() ) {
                // Retain keeps the command from completing when OnExecute returns, so anything
                // waiting on it stays held while the prompt is up.
                Retain();
                var newGameObject = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(PREFAB_PATH, null);
                if (newGameObject != null) {
                    var view = newGameObject.GetComponent<AppOutOfDateView>();

                    var headerTextGatsValue = GatsClient.GetStringProperty(HEADER_TEXT_GATS_KEY, string.Empty);
                    var messageTextGatsValue = GatsClient.GetStringProperty(MESSAGE_TEXT_GATS_KEY, string.Empty);

                    var headerText = LocalizationMapper.TranslateString(headerTextGatsValue);
                    var messageText = LocalizationMapper.TranslateString(messageTextGatsValue);

                    view.SetHeaderText(headerText);
                    view.SetMessageText(messageText);
                }
            }
        }

        private bool FailsMinimumAppVersion () {
            var minAppVersion = GatsClient.GetStringProperty(MIN_APP_VERISON_GATS_KEY, string.Empty);
            var currentAppVersion = GetCurrentBuildVersion();
            var minRank = BuildVersionParser.ConvertVersionStringToInt( minAppVersion, 0 );
            var curRank = BuildVersionParser.ConvertVersionStringToInt( currentAppVersion, 0 );

            return curRank < minRank;
        }

        /// <summary>
        /// IsNotEditor and GetCurrentBuildVersion are virtual hooks, so a subclass can skip the
        /// check or supply its own version string.
        /// </summary>
        protected virtual bool IsNotEditor () {
            return true;
        }

        protected virtual string GetCurrentBuildVersion () {
            return CurrentBundleVersion.Version;
        }
    }
}
