/*
 * One mode panel, Casual or Ranked, configured with its own Mode. It sets the animator's
 * IsSelected flag when the given mode matches its own and toggles its Play button.
 */
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.UI;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    public class PvpModeView : MonoBehaviour
    {
        public PvpMode Mode;
        public Button PlayButton;
        private Animator Animator;

        public void Awake()
        {
            // Cached in Awake, so SetMode must not run before Awake and the GameObject needs an
            // Animator component.
            Animator = GetComponent<Animator>();
        }

        public void SetMode(PvpMode newMode)
        {
            var isSelected = newMode == Mode;
            Animator.SetBool(PvpModeSelectAnimatorProperty.IsSelected.Id, isSelected);
        }    
        
        public void SetIsPlayEnabled(bool isEnabled)
        {
            PlayButton.interactable = isEnabled;
        }
    }
}
