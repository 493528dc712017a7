/*
 * Routes fatal errors to the Unity console: while its mediator is registered, each
 * FatalErrorSignal dispatch passes the message to ApplicationErrorView, which logs it with
 * Debug.LogError. OnRemove unsubscribes, so a removed view stops receiving messages.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

using BravoNor.Utilities;


namespace BravoNor.Application {
    public class ApplicationErrorView : View {
        public void ShowFatalError(string message) {
            Debug.LogError(message);
        }
    }

    public class ApplicationErrorViewMediator : Mediator {
        [Inject]
        public ApplicationErrorView View { private get; set; }

        [Inject]
        public FatalErrorSignal ErrorSignal { private get; set; }

        public override void OnRegister() {
            ErrorSignal.AddListener(HandleFatalError);
        }

        public override void OnRemove() {
            ErrorSignal.RemoveListener(HandleFatalError);
        }

        void HandleFatalError(string message) {
            View.ShowFatalError(message);
        }
    }
}
