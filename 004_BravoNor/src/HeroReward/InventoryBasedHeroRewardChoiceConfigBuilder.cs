/*
 * Builds the hero reward choice for each of four reward stages. Each stage picks a fixed pair of
 * hero ids and drops any that the local player already owns. For each faction, the second stage's
 * pair depends on whether the player owns the first stage's first hero. Because owned heroes are
 * filtered out, a config may hold two, one or no ids, and its selected id and FTUE flag are left
 * at their defaults.
 */
using System;
using System.Collections.Generic;
using BravoNor.Inventory;

namespace BravoNor.HeroReward
{
    public class InventoryBasedHeroRewardChoiceConfigBuilder : HeroRewardChoiceConfigBuilder
    {
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        public HeroRewardChoiceConfig Build(HeroRewardChoice heroRewardChoice)
        {
            switch (heroRewardChoice)
            {
                case HeroRewardChoice.Plants1: return ConfigForPlants1();
                case HeroRewardChoice.Plants2: return ConfigForPlants2();
                case HeroRewardChoice.Zombies1: return ConfigForZombies1();
                case HeroRewardChoice.Zombies2: return ConfigForZombies2();
                // Any other enum value throws instead of returning an empty config.
                default: throw new Exception($"Unsupported heroRewardChoice: {heroRewardChoice}");
            }
        }


        private HeroRewardChoiceConfig ConfigForPlants1()
        {
            List<string> heroIds = new List<string>() {
            "Sunflower",
            "Spudow"
            };
            
            heroIds = RemoveHeroesAlreadyOwned(heroIds);

            return new HeroRewardChoiceConfig() {
                HeroIds = heroIds
            };
        }

        private HeroRewardChoiceConfig ConfigForPlants2()
        {
            // A player who owns Sunflower is offered WallKnight and Spudow; otherwise Chomper and
            // Sunflower, minus any already owned.
            List<string> heroIds = HasHero("Sunflower") ? new List<string>() {
                "WallKnight",
                "Spudow"
            } : new List<string>() {
                "Chomper",
                "Sunflower"
            };

            heroIds = RemoveHeroesAlreadyOwned(heroIds);

            return new HeroRewardChoiceConfig() {
                HeroIds = heroIds
            };
        }

        private HeroRewardChoiceConfig ConfigForZombies1()
        {
            List<string> heroIds = new List<string>() {
            "Gargantuar",
            "Disco"
            };
            
            heroIds = RemoveHeroesAlreadyOwned(heroIds);

            return new HeroRewardChoiceConfig() {
                HeroIds = heroIds
            };
        }

        private HeroRewardChoiceConfig ConfigForZombies2()
        {
            // Owning Gargantuar gives Disco and Impfinity; without it the pair is Cyborg and
            // Gargantuar, minus any already owned.
            List<string> heroIds = HasHero("Gargantuar") ? new List<string>() {
                "Disco",
                "Impfinity"
            } : new List<string>() {
                "Cyborg",
                "Gargantuar"
            };

            heroIds = RemoveHeroesAlreadyOwned(heroIds);

            return new HeroRewardChoiceConfig() {
                HeroIds = heroIds
            };
        }

        /// <summary>
        /// Reads the local player's inventory on every call, so each check sees current ownership.
        /// </summary>
        private bool HasHero(string heroId) => PlayerInventoryUtility.HasHero(heroId, PlayerInventoryHolder.GetLocalPlayerInventory().Heroes);

        /// <summary>
        /// Keeps the input order: for Sunflower and Spudow with Spudow owned, the result is just
        /// Sunflower.
        /// </summary>
        private List<string> RemoveHeroesAlreadyOwned(IEnumerable<string> heroIds)
        {
            List<string> missingHeroes = new List<string>();
            
            foreach(string heroId in heroIds)
            {
                if(!HasHero(heroId))
                {
                    missingHeroes.Add(heroId);
                }
            }
            return missingHeroes;
        }
    }
}
