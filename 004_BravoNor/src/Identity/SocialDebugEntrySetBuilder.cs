/*
 * Builds the Social section of a debug menu as an ordered list of path and node pairs. The list
 * holds one informational entry that shows the current presence key, followed by three buttons
 * whose clicks call cheat methods on the injected SocialService. BuildSet creates a new list on
 * each call, and each Add helper appends to it through PushEntry, so the menu order matches the
 * call order. The presence text is read once, when the set is built, so the label does not change
 * while the menu stays open.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;
using BravoNor.Social;
using BravoNor.Utilities;

namespace BravoNor.Identity
{
	public class SocialDebugEntrySetBuilder : DebugEntrySetBuilder
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
		{
			List<KeyValuePair<string, DebugEntryNode>> entrySet = new List<KeyValuePair<string, DebugEntryNode>>();
			AddCurrentStatus(entrySet);
			AddResetId(entrySet);
			AddCheatButton(entrySet);
			AddFakeContactPgsForPlayerDataButton(entrySet);
			return entrySet;
		}

		void AddCurrentStatus( List<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			string currentStatus = SocialService.GetPresenceStatusKey();
			// A null or empty key shows "<NEVER SET>" instead. For example, a key of "Busy" gives
			// the path "Social/Current Presence: Busy".
			string entryPath = "Social/Current Presence: " + (string.IsNullOrEmpty(currentStatus) ? "<NEVER SET>" : currentStatus);
			InformationalEntryNode entry = new InformationalEntryNode();
			PushEntry(targetSet, entryPath, entry);
		}

		void AddFakeContactPgsForPlayerDataButton(List<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			NotifierDebugEntryNode entry = new NotifierDebugEntryNode();
			// The lambda captures this list, which is created once per build, so every click
			// passes the same one-element list.
			List<string> personaIDs = new List<string> { "1000123456789" };
			entry.Clicked.AddListener(() => { SocialService.Cheat_StartFetchDataForIdentityReconciliationSignal(personaIDs); });
			PushEntry(targetSet, "Social/Fake PGS call", entry);
		}

		void AddCheatButton(List<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			// * Cheat Menu
			NotifierDebugEntryNode cheatNode = new NotifierDebugEntryNode();
			cheatNode.Clicked.AddListener(() => { SocialService.CheatShowMenu(); });
			PushEntry(targetSet, "Social/Show Cheat Menu", cheatNode);
		}

		void AddResetId(List<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			// * Reset PersonaNameId
			NotifierDebugEntryNode resetNode = new NotifierDebugEntryNode();
			resetNode.Clicked.AddListener(() => { SocialService.CheatResetPersonaName(); });
			PushEntry(targetSet, "Social/Reset DisplayName", resetNode);
		}

		/// <summary>
		/// Takes any ICollection, so the helper works with more than the List that BuildSet passes
		/// in.
		/// </summary>
		static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
		{
			targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
		}
	}
}
