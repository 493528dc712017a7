/*
 * Chooses the context binder from the build defines. When the define reader reports cheats enabled
 * it returns a CheatsBinder with the full debug wiring, and otherwise a NoCheatsBinder that binds
 * only DebugConfig. Each call creates a new binder.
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
using BravoNor.Cheats.Automation;

namespace BravoNor.Cheats
{
    public class DebugBinder
    {
        public static MvcsContextBinder GetInstance(DefineReader defineReader)
        {
            MvcsContextBinder mvcsContextBinder = null;

            if (defineReader.IsCheatsEnabled())
            {
                mvcsContextBinder = new CheatsBinder();
            }
            else
            {
                mvcsContextBinder = new NoCheatsBinder();
            }
            
            return mvcsContextBinder;
        }
    }
}
