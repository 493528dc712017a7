/*
 * Routes telemetry event names of the form Category_Action to two trackers. The name is split on
 * underscores, and its second piece picks the action. UIBehavior names start or complete tracking
 * on UIBehaviorProgressTracker. User names forward one parameter value to
 * CopernicusSocialUserTracker. Strings from the parameter dictionary are mapped to enums before
 * tracking starts, and strings that match nothing fall back to Unknown or InvalidType.
 */
using BravoNor.CopernicusEvents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoNor.Social
{
    public class SocialTelemetryService
    {
        private const string TYPE_OF_UIBEHAVIOR_EVENT = "UIBehavior";
        private const string UIBEHAVIOR_START_EVENT = "Start";
        private const string UIBEHAVIOR_COMPLETE_EVENT = "Complete";
        private const string TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE = "EntrySource";
        private const string TELEMETRY_UIBEHAVIOR_TYPE = "Type";
        private const string TELEMETRY_UIBEHAVIOR_SUBTYPE = "Subtype";

        private const string TYPE_USER_EVENT = "User";
        private const string TELEMETRY_USER_FBID = "FBID";
        private const string TELEMETRY_USER_FB_FRIENDS = "FBFriends";
        private const string TELEMETRY_USER_INGAME_FRIENDS = "InGameFriends";
        private const char UNDERSCORE_DELIMITER = '_';

        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        [Inject]
        public CopernicusSocialUserTracker CopernicusSocialUserTracker { private get; set; }

        public void ProcessTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
        {
            // For example "UIBehavior_Start" splits into "UIBehavior" and "Start". Only index 1 is
            // read, so the name must contain an underscore, and anything after a second underscore
            // is ignored.
            var words = eventType.Split(UNDERSCORE_DELIMITER);

            // Contains matches the category anywhere in the name, not just as a prefix. UIBehavior
            // is tested first, so a name containing both words is handled as UIBehavior, and a
            // name with neither is ignored.
            if (eventType.Contains(TYPE_OF_UIBEHAVIOR_EVENT))
            {
                ProcessUIBehaviorTelemetryEvent(words[1], eventParams);
            }
            else if (eventType.Contains(TYPE_USER_EVENT))
            {
                ProcessUserTelemetryEvent(words[1], eventParams);
            }
        }

        /// <summary>
        /// Start reads the EntrySource and Type keys and Complete reads Subtype. The dictionary
        /// indexer throws KeyNotFoundException if one is missing. Any other action falls to the
        /// default case and does nothing.
        /// </summary>
        private void ProcessUIBehaviorTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
        {
            switch (eventType)
            {
                case UIBEHAVIOR_START_EVENT:
                    StartUIBehaviorTracking(eventParams[TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE], eventParams[TELEMETRY_UIBEHAVIOR_TYPE]);
                    break;
                case UIBEHAVIOR_COMPLETE_EVENT:
                    CompleteUIBehaviorTracking(eventParams[TELEMETRY_UIBEHAVIOR_SUBTYPE]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each recognised action reads the parameter stored under the key that matches its own
        /// name and forwards that key and value. For example User_FBID forwards eventParams["FBID"]
        /// under "FBID". Unrecognised actions do nothing.
        /// </summary>
        private void ProcessUserTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
        {
            switch (eventType)
            {
                case TELEMETRY_USER_FBID:
                    CopernicusSocialUserTracker.AddUserDataAndDispatch(TELEMETRY_USER_FBID, eventParams[TELEMETRY_USER_FBID]);
                    break;
                case TELEMETRY_USER_FB_FRIENDS:
                    CopernicusSocialUserTracker.AddUserDataAndDispatch(TELEMETRY_USER_FB_FRIENDS, eventParams[TELEMETRY_USER_FB_FRIENDS]);
                    break;
                case TELEMETRY_USER_INGAME_FRIENDS:
                    CopernicusSocialUserTracker.AddUserDataAndDispatch(TELEMETRY_USER_INGAME_FRIENDS, eventParams[TELEMETRY_USER_INGAME_FRIENDS]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both strings are converted first, so unrecognised values still start tracking, with
        /// Unknown or InvalidType.
        /// </summary>
        private void StartUIBehaviorTracking(string entrySource, string type)
        {
            var uiBehaviorEntrySource = GetUIBehaviorEntrySource(entrySource);
            var uiBehaviorType = GetUIBehaviorType(type);
            UIBehaviorProgressTracker.StartTracking(uiBehaviorEntrySource, uiBehaviorType);
        }

        /// <summary>
        /// resetTracker defaults to true, and the caller above passes no value, so completion here
        /// asks the tracker to reset.
        /// </summary>
        private void CompleteUIBehaviorTracking(string subtype, bool resetTracker = true)
        {
            UIBehaviorProgressTracker.CompleteEvent(subtype, resetTracker);
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "settings" maps to Unknown.
        /// </summary>
        private UIBehaviorEntrySource GetUIBehaviorEntrySource(string entrySource)
        {
            switch (entrySource)
            {
                case "ReturningPlayer":
                    return UIBehaviorEntrySource.ReturningPlayer;
                case "Settings":
                    return UIBehaviorEntrySource.Settings;
                case "FriendsList":
                    return UIBehaviorEntrySource.FriendsList;
                case "GameCenterLogin":
                    return UIBehaviorEntrySource.GameCenterLogin;
            }
            return UIBehaviorEntrySource.Unknown;
        }

        private UIBehaviorType GetUIBehaviorType(string type)
        {
            switch (type)
            {
                case "ProfileReconClick":
                    return UIBehaviorType.ProfileReconClick;
                case "ProfileReconConfirm":
                    return UIBehaviorType.ProfileReconConfirm;
            }
            return UIBehaviorType.InvalidType;
        }
    }
}
