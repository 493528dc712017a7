/*
 * Defines the custom presence states players can show to friends and registers them with the
 * social service. The constructor builds a fixed list of UserPresence entries, each with a status
 * id, a localization key and flags for chat toasts and challenge eligibility.
 * CreateHeroesPresenceMeanings then passes every entry to SocialService, so it must run after
 * SocialService has been injected.
 */
using System.Collections.Generic;
using IxlaRia;

namespace BravoNor.Social
{
	public class HeroesPresence : object
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		/// <summary>
		/// Fifteen entries, all marked online. Seven are challengeable: deck editor, the three PvE
		/// states, collection, landing screen and PvP select screen. The three PvP game states
		/// allow chat toasts but not challenges. Default, busy, opening packs, end-of-game rewards
		/// and store allow neither.
		/// </summary>
		readonly List<UserPresence> HeroesSocialPresences;

		/// <summary>
		/// The list depends on no injected member, so it is complete as soon as the object is
		/// constructed.
		/// </summary>
		public HeroesPresence ()
		{
			HeroesSocialPresences = new List<UserPresence>
			{
				new UserPresence
				{
					// Status ids are the enum member names, for example HeroesPresenceKey.Busy
					// gives Busy; several states share one localized message, such as
					// LandingScreen and PvpSelectScreen.
					StatusID = HeroesPresenceKey.Default.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_ONLINE",
					CanChatToast = false,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.Busy.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_BUSY",
					CanChatToast = false,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.DeckEditor.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_DECKEDITOR",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePve.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVE",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePvePlant.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVE_PLANT",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePveZombie.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVE_ZOMBIE",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePvp.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVP",
					CanChatToast = true,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePvpCasual.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVP_CASUAL",
					CanChatToast = true,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.GamePvpRanked.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_GAMEPVP_RANKED",
					CanChatToast = true,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.Collection.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_COLLECTION",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.LandingScreen.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_LANDING",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.PvpSelectScreen.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_LANDING",
					CanChatToast = true,
					Challengeable = true,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.OpeningPacks.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_BUSY",
					CanChatToast = false,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.EndOfGameRewardFlow.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_BUSY",
					CanChatToast = false,
					Challengeable = false,
					IsOnline = true,
				},
				new UserPresence
				{
					StatusID = HeroesPresenceKey.Store.ToString(),
					LocalizedStatusMessage = "FRIEND_PRESENCE_BUSY",
					CanChatToast = false,
					Challengeable = false,
					IsOnline = true,
				},
			};
		}

		/// <summary>
		/// Passes the entries to SocialService in list order; each call passes all fifteen again.
		/// </summary>
		public void CreateHeroesPresenceMeanings()
		{
			for (int i = 0; i < HeroesSocialPresences.Count; i++)
			{
				SocialService.PresenceAddCustomDefinition(HeroesSocialPresences[i]);
			}
		}
	}
}
