using UnityEngine;

namespace Carrot {
    /// <summary>
    /// Cheat Menu Button Script for toggling the visibility of certain objects
    /// </summary>
    [AddComponentMenu("Carrot/Cheats/Internal/Cheat Menu Button Hide Object Toggle")]
    public class CheatMenuButtonHideObjectToggle : CarrotViewHandlerBase {

        [SerializeField]
        private GameObject ButtonHide;
        [SerializeField]
        private GameObject[] ObjectsToHide;
        [SerializeField]
        private GameObject[] ObjectsToShow;
        [SerializeField]
        private GameObject[] ButtonListsToHide;

        /// <summary>
        /// The show list starts hidden whatever its scene state, so it is only shown after the
        /// first toggle.
        /// </summary>
        private void Start() {
            SetButtonCallback(ButtonHide, ToggleHide);

            // ensure ObjectsToShow is hidden initially
            ToggleObjectsToShow(false);
        }

        private void ToggleHide() {
            // toggle the objects to hide, and use its result for the other toggles
            bool visibleState = ToggleObjectsToHide();
            // The show list always takes the opposite state of the hide list.
            ToggleObjectsToShow(!visibleState);
            SetButtonListVisibility(visibleState);
        }

        /// <summary>
        /// Every non-null object takes the inverse of the first non-null object's state, so mixed
        /// states line up after one press. With no non-null objects it returns false, which hides
        /// the button lists and shows the show list.
        /// </summary>
        private bool ToggleObjectsToHide() {
            bool visibleState = false;
            bool firstVisited = true;
            foreach (var obj in ObjectsToHide) {
                if (obj != null) {
                    if (firstVisited) {
                        // get the initial state from the first item and use its inverse for all other operations.
                        visibleState = !obj.activeSelf;
                        firstVisited = false;
                    }

                    obj.SetActive(visibleState);
                }
            }

            return visibleState;
        }

        private void ToggleObjectsToShow(bool setVisible) {
            foreach (var obj in ObjectsToShow) {
                if (obj != null) {
                    obj.SetActive(setVisible);
                }
            }
        }

        private void SetButtonListVisibility(bool setVisible) {
            foreach (var obj in ButtonListsToHide) {
                if (obj != null) {
                    // setting this to invisible will always work, but if set to visible, we should also make sure it has
                    // a visible child first.

                    bool newVisibility = setVisible && obj.GetComponentsInChildren<CheatCommandAdaptor>(true).Length > 0;
                    obj.SetActive(newVisibility);
                }
            }
        }
    }
}
