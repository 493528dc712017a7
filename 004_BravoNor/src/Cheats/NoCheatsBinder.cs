/*
 * Binder for builds without cheats. Its only injection is DebugConfig as a cross-context
 * NoCheatsConfig singleton, and it registers no cheat commands, signals or mediators.
 */
using strange.extensions.injector.api;
using LanroNix;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.AutomationServer;
using BravoNor.LocalDataStore;
using BravoNor.PVP;
using BravoNor.Utilities;

namespace BravoNor.Cheats
{
    public class NoCheatsBinder : MvcsContextBinder
    {
        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton().CrossContext();
        }
    }
}
