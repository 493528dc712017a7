using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Tests on a card entity by id: its kind, numbers, faction and rarity.
    /// </summary>
    public class CardTypeUtils
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public bool IsType<T>(int entityId) where T : class, Component
        {
            return Model.GetComponentByEntityId<T>(entityId) != null;
        }

        public bool IsFighterCard(int cardId)
        {
            // A fighter needs all three components; a card with attack but no health is not one.
            return IsType<Card>(cardId) && IsType<Attack>(cardId) && IsType<Health>(cardId);
        }

        public bool IsSuperPower(int cardId)
        {
            return IsType<Superpower>(cardId);
        }

        public bool IsBurstCard(int cardId)
        {
            return IsType<Burst>(cardId);
        }

        public bool IsTeamup(int cardId)
        {
            return IsType<Teamup>(cardId);
        }

        public int GetCardAttack(int cardId)
        {
            Attack attack = Model.GetComponentByEntityId<Attack>(cardId);
            // A card without Attack counts as 0 rather than failing; health below works the same
            // way.
            return attack == null ? 0 : attack.CalculateAttack();
        }

        public int GetCardHealth(int cardId)
        {
            Health health = Model.GetComponentByEntityId<Health>(cardId);
            return health == null ? 0 : health.CalculateHealth();
        }

        /// <summary>
        /// Cards of both sides (and those of neither) count as All.
        /// </summary>
        public FactionType GetFactionType(int entityId)
        {
            bool plants = IsType<Plants>(entityId);
            bool zombies = IsType<Zombies>(entityId);
            if (plants == zombies)
            {
                return FactionType.All;
            }
            // Example: a card with only Zombies gives Zombies.
            return plants ? FactionType.Plants : FactionType.Zombies;
        }

        public bool IsRarity(int cardId, RarityValue rarity)
        {
            Rarity component = Model.GetComponentByEntityId<Rarity>(cardId);
            // A card without a Rarity component matches no rarity.
            return component != null && component.Value == rarity;
        }

        /// <summary>
        /// The primary superpower is marked on the card or, failing that, is the first superpower
        /// of the player's hero.
        /// </summary>
        public bool IsPrimarySuperPowerForPlayer(int cardId, int playerId, HeroDataService heroDataService)
        {
            // The marker wins without any hero lookup, so it holds even when heroDataService is
            // null.
            if (IsType<PrimarySuperpower>(cardId))
            {
                return true;
            }
            Card card = Model.GetComponentByEntityId<Card>(cardId);
            Hero hero = Model.GetComponentByEntityId<Hero>(playerId);
            if (card == null || hero == null || heroDataService == null)
            {
                return false;
            }
            var config = heroDataService.GetHero(hero.Guid);
            // Only the first listed superpower counts; a hero with none has no primary superpower.
            return config != null && config.SuperpowerCardIds.Count > 0 && config.SuperpowerCardIds[0] == card.Guid;
        }
    }
}
