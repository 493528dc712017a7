/*
 * Loads the feature toggle asset, answers lookups by key and exposes the toggles as debug menu
 * entries. LoadFeatureTogglesCommand loads the list, passes it to Initialize, then dispatches
 * FeatureTogglesLoadedSignal. FeatureToggles keeps the toggles by Key. Before Initialize, Get
 * returns null and IsEnabled returns false. BuildCheatList turns each toggle into a
 * ToggleDebugEntryNode whose changes are written back to the stored toggle, which then invokes its
 * OnValueChanged. ForceToggle holds one toggle at a fixed value: at Start, on each load signal and
 * after each change.
 */
using System.Collections.Generic;
using BravoNor.Application;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Utilities.DebugMenu;

namespace BravoNor.Utilities
{
    public class FeatureTogglesLoadedSignal : Signal
    { }

    public class LoadFeatureTogglesCommand : TimedCommand
    {
        [Inject]
        public ResourceLoader Loader { private get; set; }
        [Inject]
        public FeatureTogglesInterface Toggles { private get; set; }
        [Inject]
        public FeatureTogglesLoadedSignal TogglesLoadedSignal { private get; set; }

        protected override void OnExecute()
        {
            // If the loader gives null, Initialize logs a warning and keeps no toggles.
            FeatureToggleList list = Loader.LoadResource<FeatureToggleList> ("Assets/config/FeatureToggles");
            Toggles.Initialize(list);
            // The signal is dispatched after Initialize, so listeners such as ForceToggle can
            // already find their toggles.
            TogglesLoadedSignal.Dispatch();
        }
    }

    public class FeatureToggles : FeatureTogglesInterface
    {
        private readonly Dictionary<string, FeatureToggle> Toggles = new Dictionary<string, FeatureToggle> ();
        private bool Initialized;

        public void Initialize(FeatureToggleList toggleList)
        {
            // This is set before the null check, so a missing list still counts as initialized.
            // Lookups then return null without the warning about early access.
            Initialized = true;
            if (toggleList == null || toggleList.Toggles == null)
            {
                Debug.LogWarning ("Null toggle list provided.");
                return;
            }

            for (int i = 0; i < toggleList.Toggles.Count; i++)
            {
                // Dictionary.Add throws on a repeated Key, and toggles later in the list are then
                // not stored.
                Toggles.Add (toggleList.Toggles[i].Key, toggleList.Toggles[i]);
            }
        }

        public bool IsEnabled(string key)
        {
            FeatureToggle toggle = Get(key);
            return toggle != null && toggle.Enabled;
        }

        public FeatureToggle Get(string key)
        {
            if (!Initialized)
            {
                Debug.LogWarning (string.Format ("Accessing feature toggle '{0}' before initialization", key));
                return null;
            }
            FeatureToggle toggle;
            return Toggles.TryGetValue (key, out toggle) ? toggle : null;
        }

        public List<KeyValuePair<string, DebugEntryNode>> BuildCheatList()
        {
            // Returns null rather than an empty list. The scope command dispatches that null, and
            // the mediator ignores null entry lists.
            if (!Initialized)
            {
                return null;
            }

            List<KeyValuePair<string, DebugEntryNode>> entries =
                new List<KeyValuePair<string, DebugEntryNode>> ();

            foreach (var toggle in Toggles.Values)
            {
                // Example: Category "Audio" with DisplayName "Mute" gives " Toggles/Audio/Mute".
                // Under ordinal sorting, the leading space places this group ahead of siblings
                // whose names start with a letter or digit.
                string name = string.Format (" Toggles/{0}/{1}", toggle.Category, toggle.DisplayName);
                ToggleDebugEntryNode t = new ToggleDebugEntryNode(toggle.Enabled);
                FeatureToggle localToggle = toggle;
                t.ValueChangedSignal.AddListener (delegate(bool updatedValue)
                    {
                        FeatureToggle feature;
                        // The toggle is looked up again by its Key, so the change lands on the
                        // instance stored in this dictionary and its OnValueChanged runs.
                        if (Toggles.TryGetValue (localToggle.Key, out feature))
                        {
                            feature.Enabled = updatedValue;
                            if (feature.OnValueChanged != null)
                            {
                                feature.OnValueChanged.Invoke (feature);
                            }
                        }
                    });
                entries.Add(new KeyValuePair<string, DebugEntryNode>(name, t));
            }

            return entries;
        }
    }

    /// <summary>
    /// This component forces the indicated feature toggle to the value set on it (presumably in a prefab)
    /// once the toggles are loaded, and keeps it at that value whenever the toggle changes.
    /// </summary>
    public class ForceToggle : View
    {
        [SerializeField]
        private string Key;

        [SerializeField]
        private bool Value;

        [Inject]
        public FeatureTogglesInterface Toggles { private get; set; }

        [Inject]
        public FeatureTogglesLoadedSignal TogglesLoadedSignal { private get; set; }

        private void ProcessToggle(FeatureToggle toggle)
        {
            if (toggle != null)
            {
                // Removing before adding keeps repeated calls from stacking more than one
                // subscription.
                toggle.OnValueChanged -= ProcessToggle;
                toggle.OnValueChanged += ProcessToggle;
                if (toggle.Enabled != Value)
                {
                    toggle.Enabled = Value;
                    // This call re-enters ProcessToggle through the handler just added. It then
                    // finds Enabled equal to Value and stops, while other listeners see the forced
                    // value.
                    toggle.OnValueChanged.Invoke(toggle);
                }
            }
        }

        private void OnTogglesLoaded()
        {
            FeatureToggle toggle = Toggles.Get(Key);
            ProcessToggle(toggle);
        }

        protected override void Start()
        {
            // Applies the value at once in case the toggles are already loaded. If they are not,
            // Get warns and returns null, and nothing happens until the signal fires.
            OnTogglesLoaded();
            TogglesLoadedSignal.AddListener(OnTogglesLoaded);
        }

        protected override void OnDestroy()
        {
            TogglesLoadedSignal.RemoveListener(OnTogglesLoaded);
            FeatureToggle toggle = Toggles.Get(Key);
            if (toggle != null)
            {
                toggle.OnValueChanged -= ProcessToggle;
            }
        }
    }
}
