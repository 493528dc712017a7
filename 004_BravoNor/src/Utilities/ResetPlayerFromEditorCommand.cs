/*
 * Resets the local player from the editor by deleting all saved preferences while keeping the
 * logger's saved log levels. The levels are read before DeleteAll and written back afterward so
 * the wipe does not lose them. A new identifier is then generated, and IdentityChangedSignal is
 * dispatched so listeners react to the fresh identity. ResetPlayerSignal carries no payload.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Identity;
using BravoNor.Engine;
using LanroNix.Utilities;

namespace BravoNor.Utilities
{
    public class ResetPlayerSignal : strange.extensions.signal.impl.Signal { }

    public class ResetPlayerFromEditorCommand : HeroesCommand
    {
        [Inject]
        public UnityEditorIdentityGenerator UnityEditorIdentityGenerator { private get; set; }

        [Inject]
        public IdentityChangedSignal IdentityChangedSignal { private get; set; }

        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }    

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            var logLevelConfigs = this.ChannelLogger.GetSavedLogLevels();

            this.PlayerPrefsProvider.DeleteAll();

            // Restore the log level configuration.
            this.ChannelLogger.SetAndSaveLogLevels(logLevelConfigs);

            UnityEditorIdentityGenerator.GenerateNewIdentifier();

            IdentityChangedSignal.Dispatch();
        }
    }
}
