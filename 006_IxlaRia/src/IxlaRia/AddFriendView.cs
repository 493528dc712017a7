using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The add-friend screen: a name field, a submit button and one message line at a time.
    /// </summary>
    public class AddFriendView : ScreenView
    {
        [SerializeField]
        public Button SubmitButton;
        [SerializeField]
        public GameObject DescriptionText;
        [SerializeField]
        public GameObject ErrorText;
        [SerializeField]
        public GameObject AlreadyFriendText;
        [SerializeField]
        public GameObject IsSelfText;
        [SerializeField]
        public GameObject SuccessText;

        [SerializeField]
        public InputField NameEntryInput;

        public readonly Signal OnSubmitButtonClickedSignal = new Signal();
        public readonly Signal<string> OnNameTextChangedSignal = new Signal<string>();
        public readonly Signal OnInvalidFriendAddedSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            ViewUtils.BindSignalToButton(SubmitButton, OnSubmitButtonClickedSignal);

            // The input field is optional: without it no text signal is sent and GetNameText
            // returns an empty string.
            if (NameEntryInput != null)
            {
                NameEntryInput.onValueChanged.AddListener(newText => { OnNameTextChangedSignal.Dispatch(newText); });
            }

            // The screen opens on the description with submit disabled, so submit stays
            // unclickable until something calls SubmitButtonSetInteractable(true).
            SetMessageVisible(AddFriendMessage.Description);

            SubmitButtonSetInteractable(false);
        }

        /// <summary>
        /// Exactly one message object is active for any listed value. Any other value hides all
        /// five. Missing objects are skipped.
        /// </summary>
        public void SetMessageVisible(AddFriendMessage message)
        {
            ViewUtils.SetActiveSafe(DescriptionText, message == AddFriendMessage.Description);
            ViewUtils.SetActiveSafe(ErrorText, message == AddFriendMessage.Error);
            ViewUtils.SetActiveSafe(AlreadyFriendText, message == AddFriendMessage.Error_AlreadyFriend);
            ViewUtils.SetActiveSafe(IsSelfText, message == AddFriendMessage.Error_IsSelf);
            ViewUtils.SetActiveSafe(SuccessText, message == AddFriendMessage.Success);
        }

        public string GetNameText()
        {
            return (NameEntryInput != null) ? NameEntryInput.text : string.Empty;
        }

        public void SubmitButtonSetInteractable(bool interactable)
        {
            if (SubmitButton != null)
            {
                SubmitButton.interactable = interactable;
            }
        }

        /// <summary>
        /// RemoveAllListeners also drops listeners added outside this view. The cleanup runs before
        /// base.OnDestroy.
        /// </summary>
        protected override void OnDestroy()
        {
            if (SubmitButton != null)
            {
                SubmitButton.onClick.RemoveAllListeners();
            }
            if (NameEntryInput != null)
            {
                NameEntryInput.onValueChanged.RemoveAllListeners();
            }
            base.OnDestroy();
        }
    }
}
