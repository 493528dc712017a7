/*
 * Passes the remaining health of the damaged player, and whether that player is the local one, to
 * the sound manager. Both values come from the injected damage databag and game model.
 */
using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class HeroDamageCommand : HeroesCommand
    {
        [Inject]
        public HeroDamageDatabag DamageDataBag { private get; set; }

        [Inject]
        public SoundManagerInterface SoundManager { private get; set; }

        [Inject]
        public GameModel Model {private get; set;}

        public override void Execute()
        {
            var healthRemaining = DamageDataBag.HealthRemaining;
            var isLocalPlayer = Model.IsLocalPlayer(DamageDataBag.PlayerId);

            SoundManager.SetHeroHealth(isLocalPlayer, healthRemaining);
        }
    }
}
