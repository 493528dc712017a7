/*
 * Manages the name entry screen. It loads the view only while no reference is held and keeps the
 * response whose NameSelectedAction is called later. Names are submitted through a SetDisplayName
 * command started via the wrapper. Failed submissions are counted and passed to
 * NameSelectedAction, so the caller learns how many attempts failed before one succeeded.
 */
using UnityEngine;
using NimbleCommands;
using Carrot;
using System;

namespace IxlaRia
{
    public class NameEntryController
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }


        NameEntryView NameEntryView;
        private ShowNameEntryScreenResponse NameEntryResponse;
        /// <summary>
        /// Counts failures since the last ResetFailedNameSubmitAttempts. For example, two rejected
        /// names followed by an accepted one give NameSelectedAction(2).
        /// </summary>
        private int NumberOfFailedNameSubmitAttempts = 0;

        public void ShowNameEntryView()
        {
            if (NameEntryView == null)
            {
                NameEntryView = ScreenLoader.LoadScreenView<NameEntryView>(GlobalValues.NAME_ENTRY_PREFAB);
            }
        }

        public void ResetFailedNameSubmitAttempts()
        {
            this.NumberOfFailedNameSubmitAttempts = 0;
        }

        public void CloseNameEntryView()
        {
            if (this.NameEntryView != null)
            {
                MonoBehaviour.Destroy(this.NameEntryView.gameObject);
            }
        }

        public void SetNameEntryResponseCallbacks(ShowNameEntryScreenResponse response)
        {
            this.NameEntryResponse = response;
        }

        public void SubmitName(string name, Action SubmitSuccess, Action<string> SubmitFailure)
        {
            IxlaRiaLog.Log("Submitting Name : " + name);
            // The submit button is disabled before the request, and this method never re-enables
            // it.
            this.NameEntryView.SubmitButtonSetInteractable(false);
            
            this.IxlaRiaWrapper.StartNimbleCommand("NameEntryController", new NimbleService_Persona_SetDisplayName(name), (command) =>
            {
                if (command.IsSuccess)
                {
                    // SubmitSuccess runs before DisplayName is updated, so during that callback
                    // IxlaRiaUser still holds the previous name.
                    SubmitSuccess.Invoke();
                    this.IxlaRiaUser.DisplayName = name;
                }
                else
                {
                    this.NumberOfFailedNameSubmitAttempts++;
                    SubmitFailure.Invoke(command.Status);
                }
            });
        }

        public void SubmitNameSuccessful()
        {
            if (this.NameEntryResponse.NameSelectedAction != null)
                this.NameEntryResponse.NameSelectedAction(this.NumberOfFailedNameSubmitAttempts);
        }
    }
}
