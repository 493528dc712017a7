/*
 * Starts the intro of a hero's life display and completes immediately. Before the intro it
 * disables the shield when the player's super block table grants no charge. The table comes from
 * the current node config, on the player or the opponent side depending on whether PlayerId is the
 * local player.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroLifeAnimation : EffectAnimation
    {
        public LifeView Life;
        public int PlayerId;

        [Inject]
        public CurrentNodeConfigGrabber Graboid { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        public override bool IsCompleted()
        {
            return true;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            DisableShieldBasedOnConfig();
            Life.DoIntro();
            CompleteSignal.Dispatch(this);
        }

        private void DisableShieldBasedOnConfig()
        {
            var config = Graboid.GrabCurrentConfig();
            var isLocal = GameModel.IsLocalPlayer(PlayerId);
            var playerConfig = isLocal ? config.PlayerConfig : config.OpponentConfig;
            var blockTable = playerConfig.Parameters.SuperBlockTable;

            if (IsBlockDisabled(blockTable))
            {
                Life.DisableShield();
            }
        }

        private bool IsBlockDisabled(BravoNor.Engine.Components.SuperBlockTable blockTable)
        {
            // Sums ChargeAmount across all entries; for example, entries 0 and 0 total 0 and
            // disable the shield, as does an empty table, while 0 and 3 keep it.
            var total = 0;

            foreach (var entry in blockTable.TableEntries)
            {
                total += entry.ChargeAmount;
            }

            return total == 0;
        }
    }
}
