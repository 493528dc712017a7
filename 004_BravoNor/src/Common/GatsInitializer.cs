/*
 * Starts the GATS client and waits, in a coroutine, until its first refresh arrives or five
 * seconds pass, then announces that configuration is available. InitializeGats resets both flags,
 * hooks the refresh callback, initializes and updates the client once, and launches the wait. When
 * the wait ends, the coroutine unhooks the callback and fires GatsAvailableSignal and then
 * CompleteSignal. IsComplete lets later commands skip waiting if the wait has already finished.
 */
using System.Collections;
using LanroNix.Utilities;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class GatsInitializer
    {
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public TimerFactory TimerFactory { private get; set; }
        [Inject] public IRoutineRunner RoutineRunner { private get; set; }
        [Inject] public GatsKeyProvider GatsKeyProvider { private get; set; }
        [Inject] public GatsAvailableSignal GatsAvailableSignal { private get; set; }

        private const int TIMEOUT_IN_SECONDS = 5;
        private bool Refreshed = false;
        private bool Complete;

        public readonly Signal CompleteSignal = new Signal();

        public void InitializeGats()
        {
            Complete = false;
            Refreshed = false;
            // Hooked before Initialize and Update so that a refresh raised by that first Update is
            // still counted.
            GatsClient.RefreshSignal.AddListener(HandleRefreshed);
            GatsClient.Initialize(GatsKeyProvider);
            GatsClient.Update();
            RoutineRunner.StartCoroutine(ReleaseAfterRefreshedOrTimout());
        }

        private IEnumerator ReleaseAfterRefreshedOrTimout()
        {
            ITimer timer = TimerFactory.GetTimer();
            timer.Start(TIMEOUT_IN_SECONDS);
            while (!Refreshed && !timer.TimeoutExceeded())
            {
                yield return new WaitForSeconds(0.03f);
            }

            GatsClient.RefreshSignal.RemoveListener(HandleRefreshed);
            GatsAvailableSignal.Dispatch();
            // Set before CompleteSignal fires so listeners calling IsComplete already see true.
            // Both signals also fire after a timeout, so neither one guarantees fresh data.
            Complete = true;
            CompleteSignal.Dispatch();
        }

        public bool IsComplete()
        {
            return Complete;
        }

        private void HandleRefreshed()
        {
            Refreshed = true;
        }
    }
}
