/*
 * Shuffles a player's card pool whenever a ShuffleCardPoolEffect is routed, reading the effect's
 * TargetId as the player id and leaving the shuffle itself to OrderedCardPoolUtils.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class ShuffleCardPoolSystem : EffectSystem
    {
        [Inject]
        public OrderedCardPoolUtils OrderedCardPoolUtils { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ShuffleCardPoolEffect>(ProcessEffect);
        }

        public void ProcessEffect(ShuffleCardPoolEffect effect)
        {
            int playerId = effect.TargetId;

            OrderedCardPoolUtils.ShuffleCardPool(playerId);
        }
    }
}
