using System.Collections.Generic;

namespace BravoNor.Engine {
  /// <summary>
  /// Base for loggers that tag each message with a channel name and a level, so output can be
  /// filtered per channel.
  /// </summary>
  public abstract class ChannelLogger {
    /// <summary>
    /// Builds a message string only when called, so the cost of formatting is paid only if the
    /// logger uses it.
    /// </summary>
    public delegate string MessageCreator();

    /// <summary>
    /// The persistence channel, the same name as LogChannels.PERSISTENCE; the sync classes name it through their
    /// injected logger.
    /// </summary>
    public const string PERSISTENCE = LogChannels.PERSISTENCE;

    /// <summary>Logs a message, as long as the level is above the cutoff for the channel.</summary>
    /// <param name="channelName">The channel to log this message on.</param>
    /// <param name="level">The logging level threshold this message must be above in order to be logged.</param>
    /// <param name="message">The message to log to the console.</param>
    protected abstract void Log(string channelName, ChannelLoggerLevel level, string message);

    /// <summary>Logs a lazily-created message.</summary>
    /// <param name="channelName">The channel to log this message on.</param>
    /// <param name="level">The logging level threshold this message must be above in order to be logged.</param>
    /// <param name="messageCreator">Function used to lazily create the message. This function is used when deciding to
    /// actually log the message, allowing for debug message string creation to be skipped when aren't actually going to
    /// be logged.</param>
    protected abstract void Log(string channelName, ChannelLoggerLevel level, MessageCreator messageCreator);

    /// <summary>Set the minimum level to log for the given channel. Allowed values for 'level' are: Verbose, Debug,
    /// Warning, Error.</summary>
    /// <param name="channelName">The channel to set the threshold of.</param>
    /// <param name="minLevelToLog">The lowest logging level that will be logged.</param>
    /// <param name="saveValue">If true, the value is saved.</param>
    public abstract void SetThreshold(string channelName, ChannelLoggerLevel minLevelToLog, bool saveValue);

    /// <summary>Set the default minimum logging level to be used when logging to a channel that has not been
    /// specifically set with SetThreshold.</summary>
    /// <param name="minLevelToLog">The lowest logging level that will be logged. Allowed values for 'level' are:
    /// Verbose, Debug, Warning, Error.</param>
    public abstract void SetDefaultThreshold(ChannelLoggerLevel minLevelToLog);

    /// <summary>Get the minimum level that will be logged for the given channel.</summary>
    /// <param name="channelName">The channel to query. </param>
    public abstract ChannelLoggerLevel GetThreshold(string channelName);

    /// <summary>Remove all save log-level settings.</summary>
    public abstract void ClearSavedLogLevels();

    /// <summary>Retrieve all saved log-level settings.</summary>
    public abstract Dictionary<string, ChannelLoggerLevel> GetSavedLogLevels();

    /// <summary>Overwrite saved log-level settings with the given map.</summary>
    public abstract void SetAndSaveLogLevels(Dictionary<string, ChannelLoggerLevel> channelToLogLevelMap);

    /// <summary>Log the supplied message at the given level to the channel.</summary>
    /// <param name="channelName">The channel to log this message on.</param>
    /// <param name="message">The message to log to the console.</param>
    public void LogVerbose(string channelName, string message) {
      // The string overloads are not virtual, so subclasses change behaviour only through the
      // abstract Log methods.
      Log(channelName, ChannelLoggerLevel.Verbose, message);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public virtual void LogVerbose(string channelName, MessageCreator messageCreator) {
      // The creator overloads are virtual so a subclass can decide whether to call the creator at
      // all.
      Log(channelName, ChannelLoggerLevel.Verbose, messageCreator);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public void LogDebug(string channelName, string message) {
      Log(channelName, ChannelLoggerLevel.Debug, message);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public virtual void LogDebug(string channelName, MessageCreator messageCreator) {
      Log(channelName, ChannelLoggerLevel.Debug, messageCreator);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public void LogWarning(string channelName, string message) {
      Log(channelName, ChannelLoggerLevel.Warning, message);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public virtual void LogWarning(string channelName, MessageCreator messageCreator) {
      Log(channelName, ChannelLoggerLevel.Warning, messageCreator);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public void LogError(string channelName, string message) {
      Log(channelName, ChannelLoggerLevel.Error, message);
    }

    /// <see cref="LogVerbose(string, string)"/>
    public void LogError(string channelName, MessageCreator messageCreator) {
      // Unlike the other creator overloads this one is not virtual, so error logging always goes
      // straight to Log.
      Log(channelName, ChannelLoggerLevel.Error, messageCreator);
    }
  }
}
