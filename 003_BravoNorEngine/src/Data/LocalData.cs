/*
 * Holds per-device client state as a plain class of public fields with no behaviour of its own. It
 * covers birthdate and age compliance, win and loss streaks, seen cards and heroes, audio and
 * notification settings, recent decks per faction, and unopened booster packs. Every collection
 * field starts as an empty instance rather than null, so code working on a freshly constructed
 * object can add to it or look things up without a null check.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Data
{
	[ExcludeFromCodeCoverage]
	public class LocalData
	{
		public DateTime Birthdate;
		public bool IsAgeCompliant;
		public int ConsecutivePveWins;
		public int ConsecutivePveLosses;
		public int ConsecutivePvpWins;
		public int ConsecutivePvpLosses;
		public int PlantWinsSinceSessionStart;
		public int ZombieWinsSinceSessionStart;
		public string LastNodeAttempted;
		public string StoreEntrySource;
		/// <summary>
		/// Set from the clock when the object is constructed, so a new instance reads as if a game
		/// had just completed rather than holding DateTime.MinValue; LastReceivedNewCards below
		/// gets the same default.
		/// </summary>
		public DateTime LastGameCompleted = DateTime.UtcNow;
		/// <summary>
		/// Both volumes start at 100.0, and this class enforces no range on them.
		/// </summary>
		public float SfxVolume = 100.0f;
		public float MusicVolume = 100.0f;
		public bool SendNotifications = true;
		public bool EnableUsageSharing = true;
		public HashSet<int> SeenCards = new HashSet<int>();
		public HashSet<int> SeenCardCopies = new HashSet<int>();
		public HashSet<string> SeenHeroes = new HashSet<string>();
		public DateTime LastQuestRefresh;
		public List<string> NarrativesSeen = new List<string>();
		public bool ClickedOnRateUsDraperAd;
		public string LocalCurrency;
		public DateTime LastReceivedNewCards = DateTime.UtcNow;
		public bool SwrveHasEverBeenFullyInitialized;
		public PvpMode PvpMode;
		public bool HasCompletedFtue;
		public Dictionary<string, int> ScreenViews = new Dictionary<string, int>();
		public Dictionary<string, DateTime> LastDeckRefreshSuggestedForHero = new Dictionary<string, DateTime>();
		public Dictionary<string, DateTime> LastDeckRefreshedForHero = new Dictionary<string, DateTime>();

		[Obsolete( "Use RecentDeckLists Instead" )]
		public Dictionary<FactionType, KeyValuePair<string, string>> RecentDecks = new Dictionary<FactionType, KeyValuePair<string, string>>();
		/// <summary>
		/// Each faction maps to a list of string pairs, while the obsolete map above holds at most
		/// one pair per faction.
		/// </summary>
		public Dictionary<FactionType, List<KeyValuePair<string, string>>> RecentDeckLists = new Dictionary<FactionType, List<KeyValuePair<string, string>>>();
		public FactionType PvpFaction = FactionType.All;
		public PlayerDataLevel PlayerDataLevel;
		public string LastKnownPvpMatchId;
		public List<UnopenedBoosterPack> UnopenedBoosterPacks = new List<UnopenedBoosterPack>();
	}
}
