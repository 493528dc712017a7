using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace ValidationAndParsing
{
    /// <summary>
    /// Fills each slot of a pack from one of its groups, chosen by the groups' chances. A group
    /// offers only cards the inventory holds fewer of than their limit and heroes not yet owned;
    /// what the pack yields is added to the given inventory, so later slots and packs built against
    /// it see it. A slot whose groups offer nothing stays empty.
    /// </summary>
    public class PackFactory : IPackFactory
    {
        public UnopenedBoosterPack BuildPack(ICardDataProvider cardDataProvider, Random random, PackDefinition packDefinition, PlayerInventory inventory)
        {
            var pack = new UnopenedBoosterPack { PackTypeId = packDefinition.Id };
            foreach (var slot in packDefinition.Slots)
            {
                // A copy, so dropping groups that offer nothing leaves the pack definition
                // unchanged.
                var candidates = new List<PackDefinitionGroupWithChance>(slot.GroupsWithChance);
                // Each group is tried at most once per slot. The loop ends at the first group that
                // offers something, or when all are tried and the slot stays empty.
                while (candidates.Count > 0)
                {
                    var chosen = PickGroup(candidates, random);
                    var offered = Offered(cardDataProvider, chosen.Group, inventory);
                    if (offered.Count > 0)
                    {
                        // Every offered card or hero is equally likely.
                        var contents = offered[random.Next(offered.Count)];
                        // Granted before the next slot, so a card at its limit or an owned hero
                        // cannot come again in this pack.
                        Grant(contents, inventory);
                        pack.Contents.Add(contents);
                        break;
                    }
                    candidates.Remove(chosen);
                }
            }
            return pack;
        }

        /// <summary>
        /// Negative chances count as 0. If all are 0, the pick is uniform. Example: chances 1 and 3
        /// give a total of 4, so a roll below 1 (25%) picks the first.
        /// </summary>
        private static PackDefinitionGroupWithChance PickGroup(List<PackDefinitionGroupWithChance> groups, Random random)
        {
            float total = 0f;
            foreach (var group in groups)
            {
                total += Math.Max(group.Chance, 0f);
            }
            if (total <= 0f)
            {
                return groups[random.Next(groups.Count)];
            }
            double roll = random.NextDouble() * total;
            foreach (var group in groups)
            {
                roll -= Math.Max(group.Chance, 0f);
                if (roll < 0)
                {
                    return group;
                }
            }
            // A guard for float rounding that leaves the roll at or above zero after the last
            // group.
            return groups[groups.Count - 1];
        }

        private static List<BoosterPackContents> Offered(ICardDataProvider cardDataProvider, PackDefinitionGroup group, PlayerInventory inventory)
        {
            var offered = new List<BoosterPackContents>();
            foreach (var cardId in group.Cards)
            {
                int owned;
                // A card not in the inventory leaves owned at 0.
                inventory.Cards.TryGetValue(Convert.ToInt32(cardId), out owned);
                // A card whose max is 0 or less is never offered.
                if (owned < cardDataProvider.GetMaxForCard(cardId))
                {
                    offered.Add(new BoosterPackContents { Id = cardId, IsHero = false });
                }
            }
            foreach (var heroId in group.Heroes)
            {
                if (!inventory.Heroes.ContainsKey(heroId))
                {
                    offered.Add(new BoosterPackContents { Id = heroId, IsHero = true });
                }
            }
            return offered;
        }

        private static void Grant(BoosterPackContents contents, PlayerInventory inventory)
        {
            if (contents.IsHero)
            {
                inventory.Heroes[contents.Id] = 1;
                return;
            }
            int cardId = Convert.ToInt32(contents.Id);
            int owned;
            inventory.Cards.TryGetValue(cardId, out owned);
            inventory.Cards[cardId] = owned + 1;
        }
    }
}
