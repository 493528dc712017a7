/*
 * Runs Nimble identity initialization as a retained StrangeIoC command and reports the result
 * through one of two signals: success when a persona ID exists, failure otherwise. Execute
 * subscribes the command to both signals and starts initialization. The callback then either
 * checks the persona at once or, when Nimble is not ready but the network reports OK, waits for a
 * network-dead notification or a timeout coroutine, whichever comes first. Either result signal
 * makes the command unsubscribe, drop its listener and coroutine, and release itself.
 */
using System.Collections;
using System.Collections.Generic;
using IxlaRia;
using NimbleCommands;
using strange.extensions.command.impl;
using UnityEngine;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    public class InitializeNimbleIdentityCommand : Command
    {
        /// <summary>
        /// Shared between the callback, the timeout coroutine and the cleanup so each can
        /// unregister it; stays null on the immediate-check path, which RemoveListenersAndRelease
        /// tests before unregistering.
        /// </summary>
        private NimbleBridge_NotificationListener NetworkStatusChangeListener;
        /// <summary>
        /// Kept so the dead-network handler can stop the pending timeout before checking the
        /// identity itself.
        /// </summary>
        private IEnumerator NetworkStatusCheckCoroutine;

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        [Inject]
        public OnNimbleInitializeInvokedSignal OnNimbleInitializeInvokedSignal { get; set; }
        [Inject]
        public OnNimbleInitializeFailedWithoutIdentitySignal OnNimbleInitializeFailedWithoutIdentitySignal { get; set; }
        [Inject]
        public IRoutineRunner RoutineRunner { get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive after Execute returns, until Release in
            // RemoveListenersAndRelease. Both listeners are added before initialization starts so
            // a result signal dispatched from the callback reaches them.
            Retain();
            OnNimbleInitializeInvokedSignal.AddListener(onNimbleIdentityInvoked);
            OnNimbleInitializeFailedWithoutIdentitySignal.AddListener(onNimbleInitializeFailedWithoutIdentitySignal);
            IxlaRiaWrapper.InitializeNimbleIdentity(InitializedNimbleIdentityCallback);
        }

        public void InitializedNimbleIdentityCallback(Carrot.Command command)
        {
            if (command.Status == Carrot.CommandStatus.Success)
            {
                // Checks at once when Nimble is READY or the network is anything but OK, so only a
                // not-ready service on a working network is given time to settle.
                if (IxlaRiaWrapper.Instance.NimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.READY ||
                        NimbleBridge_Network.GetComponent().GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
                {
                    CheckIfIdentityAlreadyExistsAndDispatchSuccessOrFailure();
                }
                else
                {
                    NetworkStatusChangeListener = new NimbleBridge_NotificationListener(OnNetworkStatusChange);
                    NimbleBridge_NotificationCenter.RegisterListener("nimble.notification.networkStatusChange", NetworkStatusChangeListener);
                    // The delay comes from GlobalValues; when it runs out, the coroutine
                    // unregisters the listener and checks the persona anyway.
                    NetworkStatusCheckCoroutine = WaitForDelayBeforeAssumingThatNimbleIsDeadAndCheckIdentity(GlobalValues.MAXIMUM_TIME_TO_WAIT_BEFORE_ASSUMING_NETWORK_IS_DEAD);
                    RoutineRunner.StartCoroutine(NetworkStatusCheckCoroutine);
                }
            }
            else
            {
                // A failed initialization still looks for an existing persona instead of reporting
                // failure outright.
                CheckIfIdentityAlreadyExistsAndDispatchSuccessOrFailure();
            }
        }

        private void OnNetworkStatusChange(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener)
        {
            // Only a DEAD status ends the wait early; any other status change keeps waiting for
            // the timeout.
            if (NimbleBridge_Network.GetComponent().GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_DEAD)
            {
                RoutineRunner.StopCoroutine(NetworkStatusCheckCoroutine);
                CheckIfIdentityAlreadyExistsAndDispatchSuccessOrFailure();
            }
        }

        private IEnumerator WaitForDelayBeforeAssumingThatNimbleIsDeadAndCheckIdentity(float delay)
        {
            yield return new WaitForSeconds(delay);
            NimbleBridge_NotificationCenter.UnregisterListener(NetworkStatusChangeListener);
            CheckIfIdentityAlreadyExistsAndDispatchSuccessOrFailure();
        }

        private void CheckIfIdentityAlreadyExistsAndDispatchSuccessOrFailure()
        {
            // A non-empty persona ID counts as an existing identity; null or empty takes the
            // failure signal.
            if (!string.IsNullOrEmpty(IxlaRiaWrapper.Instance.NimbleNexus.GetPersona().personaId))
            {
                OnNimbleInitializeInvokedSignal.Dispatch();
                IxlaRiaWrapper.Instance.isNimbleInitializeInvoked = true;
            }
            else
            {
                IxlaRiaWrapper.Instance.isNimbleInitializeFailedWithoutIdentityInvoked = true;
                OnNimbleInitializeFailedWithoutIdentitySignal.Dispatch();
            }
        }

        private void onNimbleIdentityInvoked()
        {
            RemoveListenersAndRelease();
        }

        private void onNimbleInitializeFailedWithoutIdentitySignal()
        {
            RemoveListenersAndRelease();
        }

        private void RemoveListenersAndRelease()
        {
            if (NetworkStatusChangeListener != null)
            {
                NimbleBridge_NotificationCenter.UnregisterListener(NetworkStatusChangeListener);
            }
            NetworkStatusCheckCoroutine = null;
            OnNimbleInitializeInvokedSignal.RemoveListener(onNimbleIdentityInvoked);
            OnNimbleInitializeFailedWithoutIdentitySignal.RemoveListener(onNimbleInitializeFailedWithoutIdentitySignal);
            Release();
        }
    }
}
