/*
 * Declares a parameterless signal and a command whose only work, when executed, is to log a debug
 * message on the PVP channel.
 */
using BravoNor.Application;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class WaitForDisconnectedOpponentSignal : Signal { }

    public class WaitForDisconnectedOpponentCommand : HeroesCommand
    {
        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            Logger.LogDebug("PVP", "Start Waiting For Disconnected Opponent");
        }
    }
}
