/*
 * Lists the hero ids in the local player's inventory that belong to a given faction.
 * FactionType.All accepts every hero. The counts in the inventory are ignored.
 */
using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Inventory;

namespace BravoNor.HeroSelect
{
    public class InventoryBasedUnlockedHeroesSelector : UnlockedHeroesSelector
    {
        [Inject]
        public HeroDataService HeroDataService
        {
            private get;
            set;
        }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// Heroes whose data lookup throws MissingHeroDataException are logged and left out; they
        /// do not abort the scan. The result follows the inventory's enumeration order.
        /// </summary>
        public IList<string> GetUnlockedHeroes(FactionType forFaction)
        {
            var unlockedHeroes = new List<string>();

            foreach (KeyValuePair<string,int> hero in GetHeroInventory())
            {
                try
                {
                    // FactionType.All means every faction; the hero lookup still runs first, so
                    // missing data is logged even then.
                    if (HeroDataService.GetHero(hero.Key).Faction == forFaction ||
                        forFaction == FactionType.All)
                    {
                        unlockedHeroes.Add(hero.Key);
                    }
                }
                catch (MissingHeroDataException e)
                {
                    // Logged on the "INV" channel with the full exception text.
                    this.ChannelLogger.LogError("INV", e.ToString());
                }
                
            }

            return unlockedHeroes;
        }

        private Dictionary<string, int> GetHeroInventory()
        {
            return PlayerInventoryHolder.GetLocalPlayerInventory().Heroes;
        }
    }
}
