using System;
using System.Collections.Generic;
using BravoNor.Utilities;
using NimbleBridge_Log_Level = NimbleBridge_Log.NimbleBridge_Log_Level;

namespace BravoNor.Common
{
	public partial class LoggingDebugEntrySetBuilder
	{
		/// <summary>
		/// The platform SDK's threshold as it stands when the menu is built, then one entry per SDK
		/// level that sets it.
		/// </summary>
		private void AddNimbleEntries( List<KeyValuePair<string, DebugEntryNode>> targetSet )
		{
			NimbleBridge_Log_Level current = NimbleLogLevelChanger.GetCurrentNimbleLevel();
			const string nimblePath = "Logging/ Nimble";
			var currentNode = new InformationalEntryNode {Name = "Current: " + current};
			PushEntry( targetSet, nimblePath + "/ Current: " + current, currentNode );

			foreach( NimbleBridge_Log_Level level in ( NimbleBridge_Log_Level[] )Enum.GetValues( typeof( NimbleBridge_Log_Level ) ) )
			{
				NimbleBridge_Log_Level capturedLevel = level;
				var node = new NotifierDebugEntryNode {Name = level.ToString()};
				node.Clicked.AddListener(
					() =>
					{
						NimbleLogLevelChanger.SetNimbleLogLevel( capturedLevel );
						DebugEntryHasChangedSignal.Dispatch();
					} );
				PushEntry( targetSet, nimblePath + "/" + ( int )level + ": " + level, node );
			}
		}
	}
}
