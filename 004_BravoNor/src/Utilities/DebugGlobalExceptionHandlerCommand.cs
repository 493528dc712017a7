/*
 * Startup command that installs crash handling. In non-editor debug builds it instantiates the
 * exception message UI under ApplicationRoot, starts its view listening with build and identity
 * info, and starts the Slack crash poster. The Copernicus crash poster starts listening in every
 * build.
 */
using UnityEngine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Identity;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Utilities
{
    public class DebugGlobalExceptionHandlerCommand : TimedCommand
    {
        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public SlackCrashPoster SlackCrashPoster { private get; set; }

        [Inject]
        public CopernicusCrashPoster CopernicusCrashPoster { private get; set; }

        protected override void OnExecute()
        {
            // Load the debug exception handler
            DefineReader defineReader = DefineReader.GetInstance();
            if (!defineReader.IsEditor() && defineReader.IsDebug())
            {
                GameObject exceptionMenu = ResourceInstantiator.InstantiatePrefabWithoutContextAdd("Bootstrap/ExceptionHandlerMessageUI", GameObject.Find("ApplicationRoot"));
                // The true argument includes inactive children, so the view is found even if its
                // object starts disabled; the first match is used.
                DebugGlobalExceptionHandlerView debugHandler = exceptionMenu.GetComponentsInChildren<DebugGlobalExceptionHandlerView>(true)[0];
                debugHandler.StartListening(BuildInfoProvider, IdentityProvider);
                SlackCrashPoster.StartListening();
            }
            
            CopernicusCrashPoster.StartListening();
        }
    }
}
