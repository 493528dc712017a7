/*
 * Unity view for the initial login prompt, opened with an Action as its context. Its button
 * handlers only dispatch signals for the mediator, and it can show or hide the button group.
 */
using System;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Social
{
    public class InitialLoginPromptView : ScreenView<Action>
    {
        public GameObject RootButtonHolder;
        /// <summary>
        /// Timeout compared against the mediator's stopwatch after a login that may have conflicts.
        /// </summary>
        public float WaitForConflictDetectionTime;
        
        [NonSerialized]
        public Signal OnLoginTappedSignal = new Signal();
        public Signal OnPlayTappedSignal = new Signal();

        public void DoLogin()
        {
            OnLoginTappedSignal.Dispatch();
        }

        public void DoPlay()
        {
            OnPlayTappedSignal.Dispatch();
        }
        
        public void SetButtonVisibility(bool isVisible)
        {
            // With no button holder assigned, visibility changes are skipped.
            if (RootButtonHolder != null)
            {
                RootButtonHolder.SetActive(isVisible);
            }
        }
    }
}
