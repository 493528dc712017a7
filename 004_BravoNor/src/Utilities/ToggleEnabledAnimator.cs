using UnityEngine;
using LanroNix.Utilities;

namespace BravoNor.Utilities
{
    // This component uses animation triggers to animate a element based on the current value of a feature toggle.
    public class ToggleEnabledAnimator : ToggleEnabled
    {
        public string EnabledAnimationTrigger;
        public string DisabledAnimationTrigger;

        /// <summary>
        /// The base call may deactivate the object before the trigger fires; an empty trigger name
        /// skips the animation.
        /// </summary>
        protected override void ProcessToggle(FeatureToggle toggle)
        {
            if (toggle != null)
            {                   
                base.ProcessToggle(toggle);

                string trigger = toggle.Enabled ? EnabledAnimationTrigger : DisabledAnimationTrigger;

                if (!string.IsNullOrEmpty(trigger)) { 
                    this.GetComponent<Animator>().SetTrigger(trigger);
                }           
            }
        }
    }
}
