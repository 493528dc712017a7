using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Makes the phase effects of one turn, each to be queued as a group of its own.
    /// </summary>
    public class TurnEffectsFactory
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        /// <summary>
        /// Set for nodes whose turns have no surprise phase.
        /// </summary>
        public bool DisableSurprisePhase { get; set; }

        /// <summary>
        /// In order: every player's draws for the turn (NumToDrawFromDeckPerTurn of its
        /// DrawConfig); the zombie main phase; the plant main phase; the zombie surprise phase,
        /// unless disabled; the reveal phase; and the combat phase. A player phase starts with its marker, waits on
        /// a blocking effect aimed at that player until the player ends it, and closes with a
        /// PlayerPhaseEndEffect. The list is pooled and the caller returns it, not its effects.
        /// </summary>
        public PoolableList<Effect> CreateTurnEffects()
        {
            PoolableList<Effect> effects = Instances.Acquire<PoolableList<Effect>>();
            Entity zombies = null;
            Entity plants = null;

            foreach (Entity entity in Model.GetAllEntities())
            {
                if (!entity.HasComponent<Player>())
                {
                    continue;
                }

                AddDraws(effects, entity);
                if (entity.HasComponent<Zombies>())
                {
                    zombies = entity;
                }
                else if (entity.HasComponent<Plants>())
                {
                    plants = entity;
                }
            }

            AddPlayerPhase<ZombieMainPhaseStartEffect, BlockingEffect>(effects, zombies);
            AddPlayerPhase<PlantMainPhaseStartEffect, BlockingEffect>(effects, plants);
            if (!DisableSurprisePhase)
            {
                AddPlayerPhase<SurprisePhaseStartEffect, SurprisePhaseBlockingEffect>(effects, zombies);
            }

            effects.Add(Instances.Acquire<RevealPhaseStartEffect>());
            effects.Add(Instances.Acquire<RevealPhaseEndEffect>());

            effects.Add(Instances.Acquire<CombatPhaseStartEffect>());
            effects.Add(Instances.Acquire<CombatPhaseEndEffect>());

            return effects;
        }

        private void AddDraws(PoolableList<Effect> effects, Entity player)
        {
            DrawConfig drawConfig = player.GetComponent<DrawConfig>();
            if (drawConfig == null)
            {
                return;
            }

            Entity deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            for (int i = 0; i < drawConfig.NumToDrawFromDeckPerTurn; i++)
            {
                DrawCardEffect draw = Instances.Acquire<DrawCardEffect>();
                draw.TargetId = player.Id;
                draw.DeckId = deck == null ? -1 : deck.Id;
                draw.HandId = hand == null ? -1 : hand.Id;
                effects.Add(draw);
            }
        }

        /// <summary>
        /// A side without a player has no phase.
        /// </summary>
        private void AddPlayerPhase<TStart, TBlocking>(PoolableList<Effect> effects, Entity player)
            where TStart : Effect
            where TBlocking : Effect
        {
            if (player == null)
            {
                return;
            }

            effects.Add(CreateForPlayer<TStart>(player));
            effects.Add(CreateForPlayer<TBlocking>(player));
            effects.Add(CreateForPlayer<PlayerPhaseEndEffect>(player));
        }

        private Effect CreateForPlayer<T>(Entity player) where T : Effect
        {
            T effect = Instances.Acquire<T>();
            effect.TargetId = player.Id;
            return effect;
        }
    }
}
