/*
 * Keeps a minimum log level for each channel and filters and routes log messages by it. Levels are
 * held in LoggerLevelMap and saved in player prefs under a key of LogChannelLevel plus the channel
 * name. After injection, InitializeLevelMap sets the default threshold to Error, gives each
 * channel from LogChannels that has no saved value an unsaved default, then loads the saved
 * values. Both Log overloads check the channel threshold, prefix the message with the channel
 * name, and pass it to the injected Logger's warning, error or plain method. PlayerPrefsProvider
 * must be injected before the PostConstruct step runs.
 */
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Utilities;
using System.Collections.Generic;
using ChannelLogger = BravoNor.Engine.ChannelLogger;

namespace BravoNor.Common
{
    public sealed class UnityChannelLogger : ChannelLogger
    {
        #region Member Variables & Constants

        /// <summary>
        /// Maps a channel name to the lowest level that is logged for it. GetThreshold falls back
        /// to DefaultLevel for names with no entry.
        /// </summary>
        public Dictionary<string, BravoNor.Engine.ChannelLoggerLevel> LoggerLevelMap = new Dictionary<string, BravoNor.Engine.ChannelLoggerLevel>();
        /// <summary>
        /// Static fallback levels, checked before Error when a channel has no saved value. Being
        /// static, they are shared by every instance.
        /// </summary>
        private readonly static Dictionary<string, BravoNor.Engine.ChannelLoggerLevel> VersionDefaults = new Dictionary<string, BravoNor.Engine.ChannelLoggerLevel>();

        /// <summary>
        /// Threshold for channel names that are not in LoggerLevelMap. It starts as Debug, and
        /// LoadDefaults sets it to Error during InitializeLevelMap.
        /// </summary>
        private ChannelLoggerLevel DefaultLevel = ChannelLoggerLevel.Debug;
        /// <summary>
        /// The channel name is appended with no separator, so channel NET is saved under
        /// LogChannelLevelNET.
        /// </summary>
        private const string BASE_LOGCHANNEL_LEVEL_KEY = "LogChannelLevel";
        private const ChannelLoggerLevel DEFAULT_LEVEL = ChannelLoggerLevel.Error;

        #endregion

        #region Dependency Injection

        [Inject]
        public Logger Logger { private get; set; }
        [Inject]
        public ChannelLoggerHistory ChannelLoggerHistory { private get; set; }
        [Inject]
        public TimeProvider TimeProvider { private get; set; }
        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        #endregion

        /// <summary>
        /// Between them the two passes give every channel from LogChannels an entry. LoadDefaults
        /// fills the unsaved channels and LoadLogLevelMap fills the saved ones.
        /// </summary>
        [PostConstruct]
        public void InitializeLevelMap()
        {
            LoadDefaults();
            LoadLogLevelMap();
        }

        private void LoadDefaults()
        {
            SetDefaultThreshold(BravoNor.Engine.ChannelLoggerLevel.Error);
            foreach (string channelName in LogChannels.GetAllChannelNames())
            {
                // Defaults are applied with saveValue false so they stay in memory only. If they
                // were written, every channel would look saved on the next start and would show up
                // in GetSavedLogLevels.
                if (!HasSavedChannelLogValue(channelName)) SetChannelLogLevelToDefault(channelName);
            }
        }

        private void SetChannelLogLevelToDefault(string channelName)
        {
            if (VersionDefaults.ContainsKey(channelName)) SetThreshold(channelName, VersionDefaults[channelName], false);
            else SetThreshold(channelName, BravoNor.Engine.ChannelLoggerLevel.Error, false);
        }

        private bool HasSavedChannelLogValue(string channelName)
        {
            // -1 means no saved value. A stored negative number also counts as unsaved.
            int logLevel = PlayerPrefsProvider.GetInt(GetPlayerPrefsKey(channelName), -1);
            return logLevel >= 0;
        }

        private void LoadLogLevelMap()
        {
            foreach (string channelName in LogChannels.GetAllChannelNames()) LoadChannelLogLevel(channelName);
        }

        private void LoadChannelLogLevel(string channelName)
        {
            int logLevel = PlayerPrefsProvider.GetInt(GetPlayerPrefsKey(channelName), -1);
            // The saved int is cast straight to the enum with no range check.
            if (logLevel >= 0) LoggerLevelMap[channelName] = (ChannelLoggerLevel)logLevel;
        }

        protected override void Log(string channelName, ChannelLoggerLevel level, string message)
        {
            if (!CanDisplayMessageForLevel(channelName, level)) return;

            LogFullMessage(channelName, level, message);
        }

        /// <summary>
        /// messageCreator runs only after the level check passes, so no string is built for a
        /// message that is filtered out.
        /// </summary>
        protected override void Log(string channelName, ChannelLoggerLevel level, ChannelLogger.MessageCreator messageCreator)
        {
            if (!CanDisplayMessageForLevel(channelName, level)) return;
            LogFullMessage(channelName, level, messageCreator());
        }

        [Profiled]
        private void LogFullMessage(string channelName, ChannelLoggerLevel level, string message)
        {
            string formattedMessage = FormatLogString(channelName, message);
            // Only Warning and Error have their own Logger methods. Every other level, Debug
            // included, goes to Logger.Log.
            switch (level)
            {
                case ChannelLoggerLevel.Warning:
                    Logger.LogWarning(formattedMessage);
                    break;
                case ChannelLoggerLevel.Error:
                    Logger.LogError(formattedMessage);
                    break;
                default:
                    Logger.Log(formattedMessage);
                    break;
            }
        }

        private bool CanDisplayMessageForLevel(string channelName, ChannelLoggerLevel level)
        {
            ChannelLoggerLevel loggerLevel = GetThreshold(channelName);
            // The comparison uses the enum's order, so a message passes when its level is at or
            // above the channel threshold in that order.
            return level >= loggerLevel;
        }

        /// <summary>
        /// With saveValue false only the in-memory map changes and nothing persists across runs.
        /// </summary>
        public override void SetThreshold(string channelName, ChannelLoggerLevel minLevelToLog, bool saveValue)
        {
            LoggerLevelMap[channelName] = minLevelToLog;
            if(saveValue) SaveChannelLevelLog(channelName);
        }

        private void SaveChannelLevelLog(string channelName)
        {
            PlayerPrefsProvider.SetInt(GetPlayerPrefsKey(channelName), (int)LoggerLevelMap[channelName]);
        }

        public override void SetDefaultThreshold(ChannelLoggerLevel minLevelToLog)
        {
            DefaultLevel = minLevelToLog;
        }

        public override ChannelLoggerLevel GetThreshold(string channelName)
        {
            return LoggerLevelMap.ContainsKey(channelName) ? LoggerLevelMap[channelName] : DefaultLevel;
        }

        private string FormatLogString(string channelName, string message)
        {
            // Example: (NET, hi) gives "[NET] hi" and an empty channel gives "hi". A null channel
            // is not equal to string.Empty, so it gives "[] hi".
            return (channelName == string.Empty ? string.Empty : ("[" + channelName + "] ")) + message;
        }

        /// <summary>
        /// Deleting the keys first makes every channel in LogChannels look unsaved, so LoadDefaults
        /// resets each of them. Map entries for names outside LogChannels are left as they are.
        /// </summary>
        public override void ClearSavedLogLevels()
        {
            foreach (string channelName in LogChannels.GetAllChannelNames()) PlayerPrefsProvider.DeleteKey(GetPlayerPrefsKey(channelName));
            LoadDefaults();
        }

        /// <summary>
        /// Reads player prefs rather than the map, so it reports persisted values only. Because it
        /// tests HasKey, a stored negative value is included here even though the startup load
        /// ignores it.
        /// </summary>
        public override Dictionary<string, ChannelLoggerLevel> GetSavedLogLevels()
        {
            Dictionary<string, ChannelLoggerLevel> channelToLevelMap = new Dictionary<string, ChannelLoggerLevel>();
            foreach (string channel in LogChannels.GetAllChannelNames())
            {
                string prefsKey = GetPlayerPrefsKey(channel);
                if (PlayerPrefsProvider.HasKey(prefsKey))
                {
                    int savedLevelInt = PlayerPrefsProvider.GetInt(prefsKey, 0);
                    channelToLevelMap.Add(channel, (ChannelLoggerLevel)savedLevelInt);
                }
            }

            return channelToLevelMap;
        }

        /// <summary>
        /// Each pair is applied and saved. A channel not listed in LogChannels is saved but is not
        /// read back by LoadLogLevelMap on the next start.
        /// </summary>
        public override void SetAndSaveLogLevels(Dictionary<string, ChannelLoggerLevel> channelToLogLevelMap)
        {
            foreach (var kvp in channelToLogLevelMap)
            {
                SetThreshold(kvp.Key, kvp.Value, true);
            }
        }

        private string GetPlayerPrefsKey(string channelName)
        {
            return BASE_LOGCHANNEL_LEVEL_KEY + channelName;
        }
    }
}
