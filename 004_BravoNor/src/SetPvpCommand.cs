/*
 * Switches the shared match type to player-versus-player, after first logging the change on the
 * GAME channel.
 */
using BravoNor.Application;
using BravoNor.Engine;

namespace BravoNor
{
    public class SetPvpCommand : HeroesCommand
    {
        [Inject]
        public MatchType MatchType { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            Logger.LogDebug( "GAME", "Setting Match Type to PvP" );
            MatchType.SetToPvpMatch();
        }
    }
}
