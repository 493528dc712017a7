using UnityEngine;

namespace Carrot {
    /// <summary>
    /// Cheat Menu Button Script for hiding the cheat menu when quit button is presseds
    /// </summary>
    [AddComponentMenu("Carrot/Cheats/Internal/Cheat Menu Button Quit")]
    public class CheatMenuButtonQuit : CarrotViewHandlerBase {

        [SerializeField]
        private GameObject ObjectToDestroy;
        [SerializeField]
        private GameObject QuitButton;

        private void Start() {
            SetButtonCallback(QuitButton, OnQuit);
        }

        /// <summary>
        /// Nothing happens once the target is destroyed or when none is assigned.
        /// </summary>
        private void OnQuit() {
            if (ObjectToDestroy != null) {
                Destroy(ObjectToDestroy);
            }
        }
    }
}
