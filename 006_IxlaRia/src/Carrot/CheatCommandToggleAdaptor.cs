using UnityEngine;

namespace Carrot {
    /// <summary>
    /// Specialized command for toggle classes. These wil 
    /// provide deactivation capabilty in addition to its
    /// activation functionality
    /// </summary>
    public class CheatCommandToggleAdaptor : CheatCommandAdaptor {

        public GameObject DeactivationTextView;
        public GameObject DeactivationButton;

        // Use this for initialization
        public override void Start() {
            // The base Start runs first so the activation button and key are set up before the
            // deactivation callback is added.
            base.Start();

            // Decativation button callback.
            CarrotViewHandlerBase.SetButtonCallback(DeactivationButton, OnCheatDeactivation);
        }

        /// <summary>
        /// Properly set data values most importantly the loading of deactivation model view component
        /// </summary>
        public override void SetData(object data) {
            // The deactivation label shows the same command name as the activation view;
            // non-command data leaves it unchanged.
            if (data is CheatCommandBase) {
                var cCommand = data as CheatCommandBase;
                CarrotViewHandlerBase.SetTextDisplay(DeactivationTextView, cCommand.Name);
            }

            base.SetData(data);
        }

        /// <summary>
        /// Callback used to activate the attached cheat.
        /// Shows the deactivation button once the cheat is active.
        /// </summary>
        protected override void OnCheatActivation() {
            // The buttons swap before the cheat runs, so the deactivation button shows even if
            // activation fails later.
            ShowActive(true);
            base.OnCheatActivation();
        }

        /// <summary>
        /// Callback used to deactivate the attached cheat.
        /// Removes the cheat's effects on the system. 
        /// </summary>
        protected virtual void OnCheatDeactivation() {
            // The activation button comes back even when no cheat manager exists to deactivate the
            // key.
            ShowActive(false);
            DoDeactivate();
        }

        /// <summary>
        /// Actual deactivation method. This will be the portion 
        /// where the cheat's effects are removed. 
        /// </summary>
        protected void DoDeactivate() {
            // Without a cheat manager, deactivation only changes the buttons.
            if (SingletonMonoBehaviour<CarrotCheatManager>.Exists) {
                SingletonMonoBehaviour<CarrotCheatManager>.Instance.CommandDatabase.Deactivate(Key);
            }
        }

        /// <summary>
        /// Exactly one of the two buttons is visible at a time.
        /// </summary>
        protected void ShowActive(bool active) {
            ActivationButton.SetActive(!active);
            DeactivationButton.SetActive(active);
        }
    }
}
