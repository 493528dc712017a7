/*
 * Goes back to the PvpModeSelect screen through ScreenLoader.PopToScreen; the string must match
 * the name the loader knows that screen by.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Utilities;
using BravoNor.Common;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartNewPvpGameCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        public override void Execute()
        {
            ScreenLoader.PopToScreen("PvpModeSelect");
        }
    }
}
