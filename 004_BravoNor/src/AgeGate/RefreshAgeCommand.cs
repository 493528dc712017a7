using strange.extensions.command.impl;
using BravoNor.Application;
using BravoNor.Common;
using System.Collections;
using UnityEngine;
using BravoNor.Progression;
using BravoNor.CopernicusEvents;
using BravoNor.SettingsScreen;
using BravoNor.Engine.Utilities;

namespace BravoNor.AgeGate
{
    /// <summary>
    /// Shows the age gate when the player is not compliant and has no age yet, and holds the
    /// command sequence until it is dismissed.
    /// </summary>
    public class RefreshAgeCommand : TimedCommand
    {
        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public ShowScreenSignal ShowScreenSignal { private get; set; }

        [Inject]
        public BlockingDialogDismissedSignal DialogDismissedSignal{ private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public IRoutineRunner IRoutineRunner { private get; set; }

        override protected void OnExecute()
        {
            // Already compliant players skip the gate and the command finishes at once.
            if(AgeValidationService.IsAgeCompliant() == true)
            {
                return;
            }

            // Retain keeps the sequence waiting; Release must follow on every path below.
            Retain();
            DialogDismissedSignal.AddListener(FinishCommand);
            if (!AgeValidationService.HasEnteredAge())
            {
                ShowScreenSignal.Dispatch("Prefabs/Startup/AgeGateScreen");
                FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.AgeGatePop);
            }
            else
            {
                // An age exists but compliance is false, so compliance is re-evaluated without
                // showing the dialog.
                FinishCommand();
            }
        }

        private void FinishCommand()
        {
            AgeValidationService.RefreshCompliance();
            // Removed before release, so a later dismissal cannot run this again for a finished
            // command.
            DialogDismissedSignal.RemoveListener(FinishCommand);
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.AgeGateClose, AgeValidationService.GetAge());
            // Release is delayed to the end of the frame so the next command starts after the
            // screen pop has taken effect.
            IRoutineRunner.StartCoroutine(WaitAFrameThenRelease());
        }

        private IEnumerator WaitAFrameThenRelease()
        {
            yield return new WaitForEndOfFrame();
            Release();
        }
    }
}
