/*
 * Activates and deactivates groups of GameObjects in order as a matching card avatar animation
 * event repeats: each event with EventId fires the next unfired group, and ResetState unfires all
 * groups and flips their objects back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public class OnOffStateComponent : MonoBehaviour, CardAvatarAnimationEventListener
    {
        public int EventId;
        public List<ToggleableViewObjectGroup> ToggleableGroups;

        public void HandleEvent(int eventId)
        {
            if (eventId == EventId)
            {
                for (int i = 0; i < ToggleableGroups.Count; i++)
                {
                    // Only the first unfired group is handled per event; once every group has
                    // fired, later events change nothing.
                    if (!ToggleableGroups[i].HasFired)
                    {
                        ToggleableGroups[i].HasFired = true;
                        ToggleObjects(ToggleableGroups[i], true);
                        return;
                    }
                }
            }
        }


        public void ResetState()
        {
            // Groups are reset from last to first, so if groups share a GameObject, the earliest
            // group's setting is applied last and wins.
            for (int i = ToggleableGroups.Count - 1; i >= 0; i--)
            {
                ToggleableGroups[i].HasFired = false;
                ToggleObjects(ToggleableGroups[i], false);
            }
        }
        
        private void ToggleObjects(ToggleableViewObjectGroup objectGroup, bool toggleActive)
        {
            for (int i = 0; i < objectGroup.ObjectSeries.Count; i++) {
                ToggleableViewObject viewObject = objectGroup.ObjectSeries[i];
                // An object is active when its OnOffToggle equals the requested state: firing
                // (true) shows objects marked true and hides those marked false, and resetting
                // does the reverse.
                bool active = viewObject.OnOffToggle == toggleActive;
                viewObject.GameObject.SetActive(active);
            }
        }
    }
}
