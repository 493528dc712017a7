/*
 * Builds the path/node pairs for the logging section of a debug menu, appending them in a fixed
 * order: entries from AddNimbleEntries, then for each named channel a non-clickable line with its
 * current threshold and one clickable node per ChannelLoggerLevel value, then a clear-saved-levels
 * node, then one node per level that sets all channels. Clicking a node changes ChannelLogger
 * state and then dispatches DebugEntryHasChangedSignal.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Common
{
	public partial class LoggingDebugEntrySetBuilder : DebugEntrySetBuilder
	{
		#region Injected Services
		[Inject]
		public DebugEntryHasChangedSignal DebugEntryHasChangedSignal { private get; set; }

		[Inject]
		public NimbleLogLevelChanger NimbleLogLevelChanger { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }
		#endregion // Injected Services

		public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
		{
			List<KeyValuePair<string, DebugEntryNode>> entries =
				new List<KeyValuePair<string, DebugEntryNode>>();

			AddNimbleEntries( entries );

			foreach( string channelName in GetAllChannelNames() )
			{
				AddChannelNameEntries( channelName, entries );
			}

			AddClearSavedNamesEntry( entries );

			AddSetAllLoggerLevelEntries( entries );

			return entries;
		}

		/// <summary>
		/// No duplicate check is made, so entries that share a path are both kept.
		/// </summary>
		private static void PushEntry(
			ICollection<KeyValuePair<string, DebugEntryNode>> targetSet,
			string path,
			DebugEntryNode newNode )
		{
			KeyValuePair<string, DebugEntryNode> newPair =
				new KeyValuePair<string, DebugEntryNode>( path, newNode );
			targetSet.Add( newPair );
		}

		/// <summary>
		/// List.Remove drops only the first empty-string name, so a blank channel gets no branch
		/// under 'Logging/'.
		/// </summary>
		private IEnumerable<string> GetAllChannelNames()
		{
			List<string> names = LogChannels.GetAllChannelNames();
			names.Remove( string.Empty );
			return names;
		}

		private void AddChannelNameEntries(
			string channelName,
			List<KeyValuePair<string, DebugEntryNode>> targetSet )
		{
			// The threshold is read once, when the set is built; for channel NET at threshold T
			// the line's path is 'Logging/NET/ Current: T'.
			ChannelLoggerLevel threshold = ChannelLogger.GetThreshold( channelName );
			string channel = "Logging/" + channelName;
			var thresholdNode = new InformationalEntryNode {Name = "Current: " + threshold};
			PushEntry( targetSet, channel + "/ Current: " + threshold, thresholdNode );

			// Enum.GetValues returns the levels in ascending numeric order, so each channel's
			// level nodes appear in that order.
			foreach( ChannelLoggerLevel channelLogLevel in Enum.GetValues( typeof( ChannelLoggerLevel ) ) )
			{
				PushEntryForLogLevel( channelName, targetSet, channelLogLevel, channel );
			}
		}

		private void PushEntryForLogLevel(
			string channelName,
			List<KeyValuePair<string, DebugEntryNode>> targetSet,
			ChannelLoggerLevel channelLogLevel,
			string baseEntryName )
		{
			string levelName = channelLogLevel.ToString();
			NotifierDebugEntryNode levelNode = CreateLogLevelNode( channelName, levelName, channelLogLevel );
			// The enum's integer value comes before its name, so a level Foo with value 3 on
			// channel NET gives 'Logging/NET/3: Foo'.
			PushEntry( targetSet, baseEntryName + "/" + ( int )channelLogLevel + ": " + levelName, levelNode );
		}

		private NotifierDebugEntryNode CreateLogLevelNode( string channelName, string levelName, ChannelLoggerLevel channelLogLevel )
		{
			var node = new NotifierDebugEntryNode {Name = levelName};
			ChannelLoggerLevel capturedLevel = channelLogLevel;
			// The handler captures this node's channel and level, sets only that channel's
			// threshold, logs the change on that same channel, and then dispatches the changed
			// signal.
			node.Clicked.AddListener(
				() =>
				{
					ChannelLogger.SetThreshold( channelName, capturedLevel, true );

					ChannelLogger.LogDebug( channelName, "Setting " + channelName +
						" log level to " + ( int )capturedLevel + " : " + capturedLevel );
					DebugEntryHasChangedSignal.Dispatch();
				} );
			return node;
		}

		private void AddClearSavedNamesEntry( List<KeyValuePair<string, DebugEntryNode>> targetSet )
		{
			var node = new NotifierDebugEntryNode {Name = " Clear Saved Log Levels"};
			node.Clicked.AddListener(
				() =>
				{
					ChannelLogger.ClearSavedLogLevels();
					DebugEntryHasChangedSignal.Dispatch();
				} );
			PushEntry( targetSet, "Logging/ Clear Saved Log Levels", node );
		}

		private void AddSetAllLoggerLevelEntries( ICollection<KeyValuePair<string, DebugEntryNode>> targetSet )
		{
			foreach( ChannelLoggerLevel loggerLevel in ( ChannelLoggerLevel[] )Enum.GetValues( typeof( ChannelLoggerLevel ) ) )
			{
				AddSetAllLoggerLevelsEntry( targetSet, loggerLevel );
			}
		}

		private void AddSetAllLoggerLevelsEntry(
			ICollection<KeyValuePair<string, DebugEntryNode>> targetSet,
			ChannelLoggerLevel loggerLevel )
		{
			string loggerLevelName = loggerLevel.ToString();
			NotifierDebugEntryNode node = new NotifierDebugEntryNode {Name = loggerLevelName};
			node.Clicked.AddListener(
				() =>
				{
					// Channel names are fetched at click time, so every channel known at that
					// moment gets the chosen level, not just the channels present when the menu
					// was built.
					foreach( string channelName in GetAllChannelNames() )
					{
						ChannelLogger.SetThreshold( channelName, loggerLevel, true );
					}

					DebugEntryHasChangedSignal.Dispatch();
				} );

			string pathName = "Logging/ Set All Channel Levels To/" + loggerLevelName;
			PushEntry( targetSet, pathName, node );
		}
	}
}
