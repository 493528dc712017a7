/*
 * Shows or hides its GameObject from the feature toggle named by the serialized Key. Start applies
 * the toggle right away and reapplies it each time the toggles-loaded signal fires. Each
 * application also subscribes to the toggle's change event, and OnDestroy removes both
 * subscriptions. A missing toggle leaves the object as it is.
 */
using UnityEngine;
using LanroNix.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Utilities
{
    // This component toggles the enabled state of a GameObject based on the current value of a feature toggle.
    public class ToggleEnabled : View
    {
        [SerializeField] private string Key;

        [Inject] public FeatureTogglesInterface Toggles { private get; set; }
        [Inject] public FeatureTogglesLoadedSignal TogglesLoadedSignal { private get; set; }

        protected virtual void ProcessToggle(FeatureToggle toggle)
        {
            if (toggle != null) {
                this.gameObject.SetActive(toggle.Enabled);
                // Removing before adding keeps a single subscription even though this runs on
                // every load and every change.
                toggle.OnValueChanged -= ProcessToggle;
                toggle.OnValueChanged += ProcessToggle;
            }
        }

        private void OnTogglesLoaded() 
        {
            FeatureToggle toggle = Toggles.Get(Key);
            this.ProcessToggle(toggle);
        }

        protected override void Start()
        {
            this.OnTogglesLoaded();
            this.TogglesLoadedSignal.AddListener(this.OnTogglesLoaded);
        }

        protected override void OnDestroy()
        {
            this.TogglesLoadedSignal.RemoveListener(this.OnTogglesLoaded);
            FeatureToggle toggle = Toggles.Get(Key);

            if (toggle != null) {
                toggle.OnValueChanged -= ProcessToggle;
            }
        }
    }
}
