/*
 * Holds the notification campaign IDs that are switched off by a semicolon-separated server
 * property. The property is read once, after injection, and IsSquelched is an exact set lookup.
 */
using System;
using BravoNor.Common;
using System.Collections.Generic;

namespace BravoNor.LocalNotifications
{
	public class LocalNoteSquelcher
	{
		public const string GATS_SQUELCHED_PROPERTY = "LocalNoteSquelchList";
		public const string GATS_SQUELCHED_DEFAULT = "";

		[Inject]
		public GatsClientInterface GatsClient { private get; set; }
		
		[PostConstruct]
		public void PostConstruct()
		{
			SquelchedNotes = new HashSet<string>();
			// A property value of "a;b" yields the two IDs "a" and "b".
			string[] squelchArray = GatsClient.GetStringProperty (GATS_SQUELCHED_PROPERTY, "").Split (';');
			SquelchedNotes.UnionWith (squelchArray);
		}

		private HashSet<string> SquelchedNotes;

		public virtual bool IsSquelched(string noteId)
		{
			return SquelchedNotes.Contains(noteId);
		}		
	}
}
