/*
 * Routes the effect currently blocking the game to the player behaviors that must answer it. The
 * top effect is peeked, not removed. A mulligan blocking effect goes to both the plant and zombie
 * behaviors, since both players act at once. Any other effect goes only to the behavior matching
 * the entity it targets.
 */
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Game
{
    public class UpdatePlayerBehaviorCommand : HeroesCommand
    {
        [Inject(PlayerBehaviorKeys.Plants)]
        public PlayerBehavior PlantBehavior { private get; set; }

        [Inject(PlayerBehaviorKeys.Zombies)]
        public PlayerBehavior ZombieBehavior { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        public override void Execute()
        {
            var blockingEffect = Effects.Peek();

            // A null peek result means there is no blocking effect to answer, so the command does
            // nothing.
            if (null == blockingEffect)
            {
                return;
            }

            if (IsSimultaneousTurn(blockingEffect))
            {
                UpdateAllPlayers(blockingEffect);
                return;
            }

            // The effect's target id is looked up as the acting player; if no entity has that id,
            // no behavior is updated.
            var currentPlayer = Model.GetEntityById(blockingEffect.TargetId);

            if (null == currentPlayer)
            {
                return;
            }

            UpdateBehaviorForPlayer(blockingEffect, currentPlayer);
        }

        private static bool IsSimultaneousTurn(Effect blockingEffect)
        {
            return blockingEffect is MulliganPhaseBlockingEffect;
        }

        private void UpdateAllPlayers(Effect blockingEffect)
        {
            PlantBehavior.RespondToBlockingEffect(blockingEffect);
            ZombieBehavior.RespondToBlockingEffect(blockingEffect);
        }

        private void UpdateBehaviorForPlayer(Effect blockingEffect, Entity playerEntity)
        {
            // Plants is checked first, so an entity carrying both components goes to the plant
            // behavior. An entity with neither component gets no response.
            if (playerEntity.HasComponent<Plants>())
            {
                PlantBehavior.RespondToBlockingEffect(blockingEffect);
            }
            else if (playerEntity.HasComponent<Zombies>())
            {
                ZombieBehavior.RespondToBlockingEffect(blockingEffect);
            }
        }
    }
}
