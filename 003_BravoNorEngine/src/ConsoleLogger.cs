/*
 * Writes every message to standard output, whatever its channel or level. The threshold and
 * saved-level members all throw NotImplementedException, so callers must not use them with this
 * logger.
 */
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class ConsoleLogger : ChannelLogger {

    private void Log(object message) {
      Console.WriteLine(message);
    }

    private void LogError(object message) {
      Console.Error.WriteLine(message);
    }

    /// <summary>
    /// Warnings go to standard output like ordinary messages, not to standard error.
    /// </summary>
    private void LogWarning(object message) {
      Log(message);
    }

    /// <summary>
    /// Channel and level are ignored, so verbose and error messages are printed alike.
    /// </summary>
    protected override void Log(string channelName, ChannelLoggerLevel level, string message) {
      Log((object)message);
    }

    /// <summary>
    /// The creator runs on every call, because no threshold is checked before the message is built.
    /// </summary>
    protected override void Log(string channelName, ChannelLoggerLevel level, MessageCreator messageCreator) {
      Log((object)messageCreator());
    }

    public override void SetThreshold(string channelName, ChannelLoggerLevel minLevelToLog, bool saveValue) {
      throw new NotImplementedException();
    }

    public override void SetDefaultThreshold(ChannelLoggerLevel minLevelToLog) {
      throw new NotImplementedException();
    }

    public override ChannelLoggerLevel GetThreshold(string channelName) {
      throw new NotImplementedException();
    }

    public override void ClearSavedLogLevels() {
      throw new NotImplementedException();
    }

    public override Dictionary<string, ChannelLoggerLevel> GetSavedLogLevels() {
      throw new NotImplementedException();
    }

    public override void SetAndSaveLogLevels(Dictionary<string, ChannelLoggerLevel> channelToLogLevelMap) {
      throw new NotImplementedException();
    }
  }
}
