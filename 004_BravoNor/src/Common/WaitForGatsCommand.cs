/*
 * Timed command that holds the startup sequence until GatsInitializer reports completion. If the
 * wait has already ended, the command finishes at once; otherwise it retains itself, then detaches
 * and releases when CompleteSignal fires, which also happens after a timeout.
 */
using LanroNix.Utilities;
using BravoNor.Application;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Utilities;
using BravoNor.Engine.Utilities;

namespace BravoNor.Common
{
    public class WaitForGatsCommand : TimedCommand
    {
        [Inject]
        public GatsInitializer GatsInitializer { private get; set; }

        protected override void OnExecute()
        {   
            if (!GatsInitializer.IsComplete())
            {
                Retain();
                GatsInitializer.CompleteSignal.AddListener(HandleGatsInitialized);
            }
        }

        private void HandleGatsInitialized()
        {
            GatsInitializer.CompleteSignal.RemoveListener(HandleGatsInitialized);
            Release();
        }
    }
}
