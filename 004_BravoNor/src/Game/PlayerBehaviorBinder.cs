using BravoNor.Engine;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    /// <summary>
    /// Binds the player behaviour for a faction. Plants map to the Plants key and every other
    /// faction to the Zombies key, the names UpdatePlayerBehaviorCommand injects them by.
    /// </summary>
    public class PlayerBehaviorBinder
    {
        readonly IInjectionBinder Binder;

        public PlayerBehaviorBinder(IInjectionBinder binder)
        {
            Binder = binder;
        }

        public void SetPlayerBehavior(FactionType faction, bool isAi, int playerId)
        {
            PlayerBehaviorKeys factionAsBehaviorKeys = (FactionType.Plants == faction) ? PlayerBehaviorKeys.Plants :  PlayerBehaviorKeys.Zombies;

            var binding = Binder.Bind<PlayerBehavior>().ToName(factionAsBehaviorKeys);
            if (isAi)
            {
                // An AI player is bound to one instance built for its player id. A local player is
                // bound to the type, so the injector builds that.
                var aiBehavior = new AiPlayerBehavior(playerId);
                binding.ToValue(aiBehavior);
    
            }
            else
            {
                binding.To<LocalPlayerBehavior>();
            }
        }
    }
}
