/*
 * Holds the current legal plays grouped by card id. CachePlays replaces everything: it returns the
 * old Play objects and their lists to the InstanceManager pool, groups the new plays into pooled
 * lists, then rebuilds PlayableCards from the map keys.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	public class PlayCache
	{
		private readonly Dictionary<int, PoolableList<Play>> PlayMap = new Dictionary<int, PoolableList<Play>>();
		private readonly List<int> PlayableCards = new List< int >();

		[Inject]
		public InstanceManager Instances { private get; set; }

		public virtual List<int> GetPlayableCards()
		{
			// Returns the live list, which the next CachePlays clears and refills.
			return PlayableCards;
		}

		public virtual bool HasPlayableCards()
		{
			return PlayableCards.Count > 0;
		}

		public virtual void CachePlays(PoolableList<Play> plays)
		{
			ClearCache();
			// The cache takes over each Play, and those Play objects go back to the pool on the
			// next CachePlays.
			AddPlaysToCache(plays);
			RefreshPlayableCardsList();
		}

		private void AddPlaysToCache(IEnumerable<Play> plays)
		{
			foreach (Play play in plays) {
				var playList = GetOrAddPlaysForCard(play.CardId);
				playList.Add(play);
			}
		}

		private void RefreshPlayableCardsList()
		{
			PlayableCards.Clear();
			foreach (int cardId in PlayMap.Keys)
			{
				PlayableCards.Add(cardId);
			}
		}

		public virtual List<Play> GetPlaysForCard(int cardId)
		{
			PoolableList<Play> plays;
			PlayMap.TryGetValue(cardId, out plays);
			// Null when the card has no plays; a returned list is pooled and goes back to the pool
			// on the next CachePlays.
			return plays;
		}

		private PoolableList<Play> GetOrAddPlaysForCard(int cardId)
		{
			PoolableList<Play> plays;
			PlayMap.TryGetValue(cardId, out plays);
			if (plays == null) {
				plays = Instances.Acquire<PoolableList<Play>>();
				PlayMap.Add(cardId, plays);
			}
			return plays;
		}

		private void ClearCache()
		{
			foreach (PoolableList<Play> list in PlayMap.Values) {
				foreach (Play play in list) {
					Instances.Return(play);
				}
				Instances.Return(list);
			}
			PlayMap.Clear();
		}

		public bool IsValidTarget(int targetId, int cardId)
		{
			// True if any play for the card lists targetId, e.g. plays with targets {3} and {4, 5}
			// accept 5; false for a card with no plays.
			List<Play> plays = GetPlaysForCard(cardId);
			if (plays != null) {
				foreach (Play play in plays) {
					if (play.Targets.Contains(targetId)) {
						return true;
					}
				}
			}
			return false;
		}
	}
}
