/*
 * Discards every message and setting. Thresholds always read as Debug, and saved levels come back
 * as a new empty dictionary on each call.
 */
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class NullLogger : ChannelLogger {
    protected override void Log(string channelName, ChannelLoggerLevel level, string message) {
    }

    /// <summary>
    /// The creator is never invoked, so a lazy message is never built.
    /// </summary>
    protected override void Log(string channelName, ChannelLoggerLevel level, MessageCreator messageCreator) {
    }

    public override void SetThreshold(string channelName, ChannelLoggerLevel minLevelToLog, bool saveValue) {
    }

    public override void SetDefaultThreshold(ChannelLoggerLevel minLevelToLog) {
    }

    public override ChannelLoggerLevel GetThreshold(string channelName) {
      return ChannelLoggerLevel.Debug;
    }

    public override void ClearSavedLogLevels() {
    }

    public override Dictionary<string, ChannelLoggerLevel> GetSavedLogLevels() {
      return new Dictionary<string, ChannelLoggerLevel>();
    }

    public override void SetAndSaveLogLevels(Dictionary<string, ChannelLoggerLevel> channelToLogLevelMap) {
    }
  }
}
