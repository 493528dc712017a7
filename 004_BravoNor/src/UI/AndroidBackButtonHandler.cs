/*
 * Holds a back-button behaviour, a screen name and a UnityEvent for back presses; it has no logic
 * of its own.
 */
using UnityEngine;
using UnityEngine.Events;

namespace BravoNor.UI
{
    public class AndroidBackButtonHandler : MonoBehaviour
    {
        public BackButtonBehaviour BackButtonBehaviour;
        public string ScreenName;
        public UnityEvent OnBackButtonPressed;
    }
}
