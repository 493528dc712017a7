using System;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
    /// <summary>
    /// Converts between the local PlayerInventory and the PlayerInventoryDto sent to and read from
    /// the inventory server.
    /// </summary>
    public class PlayerInventoryDtoTranslator
    {
        public virtual PlayerInventoryDto ToDto(PlayerInventory inventory)
        {
            var dto = new PlayerInventoryDto
            {
                GemsEarned = inventory.GemsEarned,
                GemsPurchased = inventory.GemsPurchased,
                SilverAcquired = inventory.SilverAcquired,
                SilverSpent = inventory.SilverSpent,
                Sparks = inventory.Sparks,
                InstallDate = inventory.InstallDate,
                BatchIdentifier = inventory.BatchIdentifier
            };
            foreach (var card in inventory.Cards)
            {
                // Card ids become string keys in the dto: 1042 becomes "1042". FromDto parses them
                // back.
                dto.Cards[card.Key.ToString()] = card.Value;
            }
            foreach (var hero in inventory.Heroes)
            {
                dto.Heroes[hero.Key] = hero.Value;
            }
            foreach (var pack in inventory.UnopenedBoosterPacks)
            {
                // Pack contents are split into hero ids and card ids, so the order mixing the two
                // kinds is lost.
                var packDto = new PlayerInventoryPackDto { PackTypeId = pack.PackTypeId };
                foreach (var contents in pack.Contents)
                {
                    (contents.IsHero ? packDto.HeroIds : packDto.CardIds).Add(contents.Id);
                }
                dto.UnopenedBoosterPacks.Add(packDto);
            }
            return dto;
        }

        public virtual PlayerInventory FromDto(PlayerInventoryDto dto)
        {
            var inventory = new PlayerInventory
            {
                GemsEarned = dto.GemsEarned,
                GemsPurchased = dto.GemsPurchased,
                SilverAcquired = dto.SilverAcquired,
                SilverSpent = dto.SilverSpent,
                Sparks = dto.Sparks,
                InstallDate = dto.InstallDate,
                BatchIdentifier = dto.BatchIdentifier
            };
            // A null collection in the dto is skipped, and that part of the inventory keeps its
            // initial contents.
            if (dto.Cards != null)
            {
                foreach (var card in dto.Cards)
                {
                    // Convert.ToInt32 throws on a key that is not numeric or is outside the int
                    // range.
                    inventory.Cards[Convert.ToInt32(card.Key)] = card.Value;
                }
            }
            if (dto.Heroes != null)
            {
                foreach (var hero in dto.Heroes)
                {
                    inventory.Heroes[hero.Key] = hero.Value;
                }
            }
            if (dto.UnopenedBoosterPacks != null)
            {
                foreach (var packDto in dto.UnopenedBoosterPacks)
                {
                    var pack = new UnopenedBoosterPack { PackTypeId = packDto.PackTypeId };
                    // Cards are added before heroes, so after a round trip a pack lists its cards
                    // ahead of its heroes.
                    foreach (var cardId in packDto.CardIds)
                    {
                        pack.Contents.Add(new BoosterPackContents { Id = cardId, IsHero = false });
                    }
                    foreach (var heroId in packDto.HeroIds)
                    {
                        pack.Contents.Add(new BoosterPackContents { Id = heroId, IsHero = true });
                    }
                    inventory.UnopenedBoosterPacks.Add(pack);
                }
            }
            return inventory;
        }
    }
}
