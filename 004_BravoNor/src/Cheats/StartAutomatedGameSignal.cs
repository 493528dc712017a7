/*
 * StartAutomatedGameSignal has no payload and leads to the automated-game screen, while
 * PlayAutomatedGameSignal carries an AutomationStartGameRequest. CheatsBinder runs SetPveCommand
 * first for both.
 */
using BravoNor.AutomationServer;
using strange.extensions.signal.impl;

namespace BravoNor.Cheats
{
    public class StartAutomatedGameSignal : Signal
    {
        public StartAutomatedGameSignal()
        {
        }
    }

    public class PlayAutomatedGameSignal : Signal<AutomationStartGameRequest>
    {
        public PlayAutomatedGameSignal()
        {
        }
    }
}
