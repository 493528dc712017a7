/*
 * Drives the deck editor's card search control: a text input, an animator that shows or hides it,
 * a cancel button animator and an image that swaps between active and inactive sprites. Input is
 * filtered character by character through an onValidateInput handler added in Awake. Every
 * serialized reference is null-checked, so an unassigned field makes the matching call do nothing,
 * and GetCurrentSearchTerm returns an empty string when the input field is missing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.DeckEditor
{
    public class CardFilterView : UIBehaviour
    {
        public GameObject CardFilterButtonRootGameObject;
        public Animator CardFilterInputAnimator;
        public string CardFilterInputVisibleParam;
        public InputField CardFilterInputField;
        public Image CardFilterStateImage;
        public Sprite CardFilterActiveSprite;
        public Sprite CardFilterInactiveSprite;
        public Animator SearchButtonAnimator;
        public string SearchButtonCancelVisibleParam;

        /// <summary>
        /// Of these, '-' and '/' are already punctuation under char.IsPunctuation, so only '+'
        /// depends on this list.
        /// </summary>
        private static readonly List<char> AcceptedCharacters =
            new List<char>
            {
                '+',
                '-',
                '/',
            };

        protected override void Awake()
        {
            base.Awake();
            if (CardFilterInputField != null)
            {
                // Hooked once in Awake, so typed or pasted characters are checked from the first
                // edit onward.
                CardFilterInputField.onValidateInput += HandleCustomValidation;
            }
        }

        /// <summary>
        /// Returning the character accepts it and returning (char)0 drops it, so letters, digits,
        /// whitespace, punctuation and '+' are kept and other symbols such as '=' are discarded.
        /// </summary>
        private char HandleCustomValidation(string text, int charindex, char addedchar)
        {
            if (char.IsLetterOrDigit(addedchar))
            {
                return addedchar;
            }
            if (char.IsWhiteSpace(addedchar))
            {
                return addedchar;
            }
            if (char.IsPunctuation(addedchar))
            {
                return addedchar;
            }
            if (AcceptedCharacters.Contains(addedchar))
            {
                return addedchar;
            }
            return (char)0;
        }

        public void SetSearchButtonCancelVisible(bool visible)
        {
            if (SearchButtonAnimator != null)
            {
                SearchButtonAnimator.SetBool(SearchButtonCancelVisibleParam, visible);
            }
        }

        public void SetCardFilterInputVisible(bool visible)
        {
            if (CardFilterInputAnimator != null)
            {
                CardFilterInputAnimator.SetBool(CardFilterInputVisibleParam, visible);
            }
        }

        public void FocusOnInputField()
        {
            if (CardFilterInputField != null)
            {
                // Select gives the field UI focus and ActivateInputField starts text editing; both
                // are needed for typing to go straight into the search field.
                CardFilterInputField.Select();
                CardFilterInputField.ActivateInputField();
            }
        }

        public void ClearInputField()
        {
            if (CardFilterInputField != null)
            {
                // Setting text does not pass through HandleCustomValidation, which only checks
                // characters as they are entered.
                CardFilterInputField.text = string.Empty;
            }
        }

        public string GetCurrentSearchTerm()
        {
            return CardFilterInputField != null ? CardFilterInputField.text : string.Empty;
        }

        public void SetVisualState(bool isActive)
        {
            if (CardFilterStateImage != null)
            {
                CardFilterStateImage.sprite = (isActive) ? CardFilterActiveSprite : CardFilterInactiveSprite;
            }
            // The active state also shows the cancel button, and the inactive state hides it.
            SetSearchButtonCancelVisible(isActive);
        }

        public void HideCardFilterButton()
        {
            if (CardFilterButtonRootGameObject != null)
            {
                CardFilterButtonRootGameObject.SetActive(false);
            }
        }
    }
}
