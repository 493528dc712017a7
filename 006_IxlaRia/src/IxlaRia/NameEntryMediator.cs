/*
 * Connects the name entry screen to name validation and submission. On registration it listens to
 * the view's submit and text-changed signals, and it filters every typed character through the
 * validator. It also fills in the platform user name when the local user is authenticated. Each
 * text change resets the message to the description and enables submit only for a valid full name.
 * Submission goes through the controller with success and failure callbacks: success closes the
 * screen, and failure picks a message and signal from the error string.
 */
using Carrot;
using NimbleCommands;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class NameEntryMediator : ScreenMediator
    {
        public NameEntryMediator()
        {
            
        }
        
        #region binds

        [Inject]
        public NameEntryView View { get; set; }
        [Inject]
        public NameEntryController Controller { get; set; }
        [Inject]
        public PlayerNameValidatorService NameValidator { get; set; }
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }
        #endregion
        
        public override void OnRegister()
        {
            base.OnRegister();

            View.OnSubmitButtonClickedSignal.AddListener(OnSubmitButtonClicked);
            View.OnNameTextChangedSignal.AddListener(OnNameTextChanged);

            // When this handler returns the null character, the input field drops the typed
            // character, so characters that fail IsCharacterValid never reach the text.
            View.NameEntryInput.onValidateInput += HandleCustomValidation;
            View.NameEntryInput.Select();
            
            // The name is filled in only when the platform reports an authenticated local user.
            // Otherwise the field keeps whatever text the view already holds.
            if(Social.localUser.authenticated)
            {
                View.NameEntryInput.text = Social.localUser.userName;
            }
        }

        private char HandleCustomValidation(string text, int charIndex, char addedChar)
        {
            return NameValidator.IsCharacterValid(addedChar)
                ? addedChar
                : '\0';
        }
        
        private void OnSubmitButtonClicked()
        {
            Controller.SubmitName(View.GetNameText(), SubmitNameSuccess, SubmitNameFailure);
        }

        private void OnNameTextChanged(string newText)
        {
            View.SetMessageVisible(NameEntryMessage.Description);
            View.SubmitButtonSetInteractable(NameValidator.IsNameValid(View.GetNameText()));
        }

        private void SubmitNameSuccess()
        {
            Controller.SubmitNameSuccessful();
            View.OnCloseButtonClickedSignal.Dispatch();
        }

        private void SubmitNameFailure(string errorMessage)
        {
            // Nothing is shown if the view reference is null by the time the failure callback
            // runs.
            if (View != null)
            {
                // Errors are matched by exact string. A duplicate name and a missing connection
                // each get their own message and signal, and every other string, null included,
                // falls through to the generic error.
                if (errorMessage == NimbleCommandStatus.Fail_PersonaNameDuplicate)
                {
                    View.OnDuplicateNameEnteredSignal.Dispatch();
                    View.SetMessageVisible(NameEntryMessage.Duplicate);
                }
                else if (errorMessage == NimbleCommandStatus.Fail_NotConnected)
                {
                    View.OnNotConnectedSignal.Dispatch();
                    View.SetMessageVisible(NameEntryMessage.NotConnected);
                }
                else
                {
                    View.OnInvalidNameEnteredSignal.Dispatch();
                    View.SetMessageVisible(NameEntryMessage.Error);
                }
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            View.OnSubmitButtonClickedSignal.RemoveListener(OnSubmitButtonClicked);
            View.OnNameTextChangedSignal.RemoveListener(OnNameTextChanged);
        }
    }
}
