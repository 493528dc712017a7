/*
 * Name entry screen that reports its button and text input to a mediator through signals and shows
 * one of four message objects on request. On Awake it connects the submit button and the input's
 * value changes to signals, shows the description message, and disables submit. From then on, only
 * the mediator's validity check re-enables submit. The name getter and the button setter do
 * nothing harmful when their serialized references are unassigned.
 */
using Carrot;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class NameEntryView : ScreenView
    {
        [SerializeField]
        public Button SubmitButton;
        [SerializeField]
        public GameObject ErrorText;
        [SerializeField] 
        public GameObject NotConnectedText;
        [SerializeField]
        public GameObject DescriptionText;
        [SerializeField] 
        public GameObject DuplicateText;
        
        [SerializeField] 
        public InputField NameEntryInput;
        
        /// <summary>
        /// The submit and text-changed signals come from the UI. The three signals below them are
        /// dispatched by the mediator after a failed submit.
        /// </summary>
        public readonly Signal OnSubmitButtonClickedSignal = new Signal();
        public readonly Signal<string> OnNameTextChangedSignal = new Signal<string>();
        public readonly Signal OnInvalidNameEnteredSignal = new Signal();
        public readonly Signal OnDuplicateNameEnteredSignal = new Signal();
        public readonly Signal OnNotConnectedSignal = new Signal();

        public NameEntryView()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            ViewUtils.BindSignalToButton(SubmitButton, OnSubmitButtonClickedSignal);

            if (NameEntryInput != null)
            {
                NameEntryInput.onValueChanged.AddListener(newText => { OnNameTextChangedSignal.Dispatch(newText); });
            }

            SetMessageVisible(NameEntryMessage.Description);

            SubmitButtonSetInteractable(false);
        }

        /// <summary>
        /// Hides all four message objects first, then shows the requested one. Each of the four
        /// known values leaves exactly one visible, and any other value leaves none. The requested
        /// value is also logged.
        /// </summary>
        public void SetMessageVisible(NameEntryMessage message)
        {
            ViewUtils.SetActiveSafe(DescriptionText, false);
            ViewUtils.SetActiveSafe(ErrorText, false);
            ViewUtils.SetActiveSafe(DuplicateText, false);
            ViewUtils.SetActiveSafe(NotConnectedText, false);
            
            IxlaRiaLog.Log("Name Entry Result: " + message);
            
            switch (message)
            {
                case NameEntryMessage.Description:
                    ViewUtils.SetActiveSafe(DescriptionText, true);
                    break;
                case NameEntryMessage.Error:
                    ViewUtils.SetActiveSafe(ErrorText, true);
                    break;
                case NameEntryMessage.Duplicate:
                    ViewUtils.SetActiveSafe(DuplicateText, true);
                    break;
                case NameEntryMessage.NotConnected:
                    ViewUtils.SetActiveSafe(NotConnectedText, true);
                    break;
            }
        }

        public string GetNameText()
        {
            // An unassigned input field reads as an empty name.
            return (NameEntryInput != null) ? NameEntryInput.text : string.Empty;
        }

        public void SubmitButtonSetInteractable(bool interactable)
        {
            if (SubmitButton != null)
            {
                SubmitButton.interactable = interactable;
            }
        }

        protected override void OnDestroy()
        {
            // Clears every onClick and onValueChanged listener, including any added outside this
            // class, before the base teardown runs.
            SubmitButton.onClick.RemoveAllListeners();
            NameEntryInput.onValueChanged.RemoveAllListeners();
            base.OnDestroy();
        }
    }
}
