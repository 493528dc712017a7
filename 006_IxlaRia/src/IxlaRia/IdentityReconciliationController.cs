namespace IxlaRia
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// This class orchestrates the account conflict (Identity Reconciliation) flow.
    /// </summary>
    public class IdentityReconciliationController
    {
        //index 0 is selected
        protected IdentityData[] IdentityData;
        private IdentityReconciliationMenuView View;
        private IdentityReconciliationConfirmationMenuView ConfirmationView;
        private IdentityReconciliationEntryView[] Entries;
        private IdentityData SelectedIdentity;

        #region Injections

        [Inject]
        public IScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public ResolveIdentityConflictSignal ResolveIdentityConflictSignal { private get; set; }

        [Inject]
        public TriggerSoftRestartSignal TriggerSoftRestartSignal { private get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { private get; set; }

        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel { private get; set; }

        [Inject]
        public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal { private get; set; }

        [Inject]
        public IdentityReconciliationScreenDisplayedSignal IdentityReconciliationScreenDisplayedSignal { private get; set; }

        [Inject]
        public ConflictResolveWithIdentityChangeSignal ConflictResolveWithIdentityChangeSignal { private get; set; }

        [Inject]
        public ConflictResolveWithoutIdentityChangeSignal ConflictResolveWithoutIdentityChangeSignal { private get; set; }

        [Inject]
        public AntConfig AntConfig { private get; set; }

        [Inject]
        public IdentityConflictScreenBlockingDialogDismissedSignal IdentityConflictScreenBlockingDialogDismissedSignal { get; set; }

        #endregion

        /// <summary>
        /// Initiates the identity reconciliation flow by wrapping the conflicting ids
        /// and then gathering additional data needed for displaying identity conflicts.
        /// </summary>
        /// <param name="ids"> The conflicting ids that have been acquired.</param>
        public void InitiateIdentityReconciliationFlow(string[] ids)
        {
            // Each IdentityData keeps its position in ids as its index. SetSelectedIdentity later
            // matches that index against the entry views, so the order of ids must be kept.
            IdentityData = new IdentityData[ids.Length];
            for (int iterator = 0; iterator < ids.Length; iterator++)
            {
                IdentityData[iterator] = new IdentityData(iterator, ids[iterator]);
            }

            // Subclasses override this gather step. The base version shows the screen at once,
            // with only index and persona ID filled in.
            GatherIdentityDataForConflictingIDs();
        }

        /// <summary>
        /// This method gathers any additional data needed for displaying for
        /// identity conflicts. The client can choose to linearly iterate over the ids,
        /// fetch data asynchronously or daisy chain anyway it wants, so long as the preset
        /// order it is displayed in the array of ids is still maintained and the cleanup method
        /// is not called until all the required data is set.
        /// </summary>
        protected virtual void GatherIdentityDataForConflictingIDs()
        {
            ShowIdentityReconciliationScreen();
        }

        /// <summary>
        /// Shows the identity reconciliation screen by pruning the returned identity data
        /// which is then displayed.
        /// Immediately auto-select the profile and carries on to next sequence if the scenario demands.
        /// </summary>
        protected void ShowIdentityReconciliationScreen()
        {
            // Pruning runs before the auto-select check, so a conflict left with one valid profile
            // or none never shows the list.
            PruneCorruptedEntries();

            // Example: three ids, two of them corrupt, leave one profile, so no screen appears.
            // The local persona is kept even if the single remaining profile has a different
            // persona ID.
            bool autoSelectNeeded = CheckIfNeedToAutoSelect();
            if (autoSelectNeeded)
            {
                // This returns before any view is loaded, so View and Entries keep whatever they
                // held before.
                UseLocalProfile();
                return;
            }

            // block the main screen with the dialog displayed
            this.IdentityReconciliationScreenDisplayedSignal.Dispatch();

            // AddEntriesForConflictingIds checks for a null view and adds no rows in that case.
            View = ScreenLoader.LoadScreenView<IdentityReconciliationMenuView>(GlobalValues.IDENTITY_RECONCILIATION_MENU_PREFAB_PATH);
            AddEntriesForConflictingIds();
        }

        /// <summary>
        /// Removes corrupted entries from identity data which is an array.
        /// </summary>>
        private void PruneCorruptedEntries()
        {
            // Only profiles without the corrupt flag survive. They are then copied, and each copy
            // keeps its original index.
            var temp = new List<IdentityData>();
            for (int iter = 0; iter < this.IdentityData.Length; iter++)
            {
                if (!this.IdentityData[iter].isDataCorrupt)
                {
                    temp.Add(this.IdentityData[iter]);
                }
            }

            this.IdentityData = new IdentityData[temp.Count];
            for (int iter = 0; iter < temp.Count; iter++)
            {
                this.IdentityData[iter] = new IdentityData(temp[iter]);
            }
        }

        /// <summary>
        /// Checks if need to auto-select based on identity data which is an array.
        /// If there is an array of length 1 or less, then the client should auto-select
        /// and move on to the next screen without showing/requiring UI interaction.
        /// </summary>
        /// <returns><c>true</c>, there is an array of length 1 or less, <c>false</c> otherwise.</returns>
        private bool CheckIfNeedToAutoSelect()
        {
            // Also true for an empty array, for example when every id was corrupt or none were
            // passed in.
            return this.IdentityData.Length <= 1;
        }

        /// <summary>
        /// Adds entries by instantiating a new entry for each conflicting id.
        /// </summary>
        private void AddEntriesForConflictingIds()
        {
            if (View == null)
            {
                return;
            }

            // The click-type start event is sent only when the list screen actually loaded.
            this.SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START,
                new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE, this.IxlaRiaTelemetryModel.IdentityReconciliationSource }, { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE, GlobalTelemetryValues.TELEMETRY_TYPE_FOR_CLICK } });
            // Entries parallels IdentityData, so slot i shows IdentityData[i]. A slot stays null
            // when its prefab fails to load.
            Entries = new IdentityReconciliationEntryView[IdentityData.Length];
            for (int iterator = 0; iterator < IdentityData.Length; iterator++)
            {
                Entries[iterator] = ScreenLoader.LoadView<IdentityReconciliationEntryView>(GlobalValues.IDENTITY_RECONCILIATION_LIST_ITEM_PREFAB_PATH, View.GetIdentityReconciliationListParent());
                if (Entries[iterator] != null)
                {
                    Entries[iterator].Setup(IdentityData[iterator]);
                    if (iterator == 0)
                    {
                        // select the entry by default, the client can change this if they wish
                        Entries[iterator].SelectIdentity(true);
                        // Until the player picks a row, SelectedIdentity is a copy of the first
                        // profile, so confirming right away chooses that profile.
                        SelectedIdentity = new IdentityData(IdentityData[iterator]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the selected identity.
        /// </summary>
        /// <param name="data">The identity to set as selected.</param>
        public void SetSelectedIdentity(IdentityData data)
        {
            // A copy is stored, so later changes to the caller's object do not alter the choice.
            // Row j is highlighted only when the chosen index equals the index of IdentityData[j].
            SelectedIdentity = new IdentityData(data);
            for (int iterator = 0; iterator < Entries.Length; iterator++)
            {
                // entry j shows IdentityData[j], so compare against that profile's index
                if (SelectedIdentity.GetIndex() == IdentityData[iterator].GetIndex())
                {
                    Entries[iterator].SelectIdentity(true);
                }
                else
                {
                    Entries[iterator].SelectIdentity(false);
                }
            }
        }

        /// <summary>
        ///  Shows the identity reconciliation confirmation screen.
        /// </summary>
        private void ShowIdentityReconciliationConfirmationScreen()
        {
            ConfirmationView = ScreenLoader.LoadScreenView<IdentityReconciliationConfirmationMenuView>(GlobalValues.IDENTITY_RECONCILIATION_CONFIRMATION_MENU_PREFAB_PATH);
            // On a failed load the list screen is closed and no submit telemetry is sent.
            if (ConfirmationView == null)
            {
                //Something went wrong, go back to the main menu flow
                View.Close();
                return;
            }

            // This submit-type start event pairs with the click-type one sent when the list
            // opened.
            this.SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START,
                new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE, this.IxlaRiaTelemetryModel.IdentityReconciliationSource }, { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE, GlobalTelemetryValues.TELEMETRY_TYPE_FOR_SUBMIT } });
            ConfirmationView.Setup(SelectedIdentity);
        }

        /// <summary>
        /// Displays the confirmation dialog.
        /// </summary>
        public void DisplayConfirmationDialog()
        {
            // A complete event with an empty subtype ends the list step before the confirmation
            // step begins.
            this.SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, string.Empty } });
            ShowIdentityReconciliationConfirmationScreen();       
        }

        /// <summary>
        /// Loads the selected profile.
        /// </summary>
        public void LoadSelectedProfile()
        {
            // Choosing the persona already in use takes the same path as auto-select. Any other
            // choice switches identity.
            if (!string.Equals(this.IxlaRiaUser.PersonaID, SelectedIdentity.GetPersonaID()))
            {
                // When offline, the conflict is not resolved and the soft-restart flag is not set,
                // but the restart below still runs.
                if (!this.IsOffline())
                {
                    // Dispatch the signal before actually changing the user data/ModelID
                    this.ConflictResolveWithIdentityChangeSignal.Dispatch();
                    this.SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                        new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, GlobalTelemetryValues.TELEMETRY_SUBTYPE_FOR_NEW_PROFILE_CHOSEN } });
                    ResolveIdentityConflictSignal.Dispatch(SelectedIdentity.GetPersonaID());
                    // The flag is set only when online, and only after the resolve signal has gone
                    // out.
                    this.AntConfig.IsAppSoftRestarting = true;
                }

                TriggerSoftRestartSignal.Dispatch();
                // true tells listeners the identity switched. UseLocalProfile sends false.
                this.IdentityConflictScreenBlockingDialogDismissedSignal.Dispatch(true);
            }
            else
            {
                UseLocalProfile();
            }

            // This requires ConfirmationView to have been loaded through
            // DisplayConfirmationDialog. It is closed only after all signals above.
            ConfirmationView.Close();
        }

        /// <summary>
        /// Uses the local profile.
        /// </summary>
        private void UseLocalProfile()
        {
            // Resolves with the current persona ID. This path is shared by auto-select and by
            // confirming the persona already in use.
            ResolveIdentityConflictSignal.Dispatch(this.IxlaRiaUser.PersonaID);
            this.ConflictResolveWithoutIdentityChangeSignal.Dispatch();
            this.SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, GlobalTelemetryValues.TELEMETRY_SUBTYPE_FOR_CURRENT_PROFILE_CHOSEN } });
            this.IdentityConflictScreenBlockingDialogDismissedSignal.Dispatch(false);
        }

        /// <summary>
        /// Goes back to identity reconciliation screen.
        /// </summary>
        public void GoBackToIdentityReconciliationScreen()
        {
            // The list is rebuilt from the current IdentityData before the confirmation closes.
            // The selection resets to the first profile.
            ShowIdentityReconciliationScreen();
            if (ConfirmationView != null)
            {
                ConfirmationView.Close();
            }
        }

        /// <summary>
        /// Determines whether the app is offline.
        /// </summary>
        /// <returns><c>true</c> if offline; otherwise, <c>false</c>.</returns>
        private bool IsOffline()
        {
            // Any status other than STATUS_OK counts as offline.
            return NimbleBridge_Network.GetComponent().GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }
    }
}
