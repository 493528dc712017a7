/*
 * Sets the player's persona display name through Nexus and turns the outcome into a command
 * status. Without Nexus READY it fails with plain Fail before any request is made. Otherwise the
 * callback maps error codes to statuses, and a missing or empty error gives Success.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleService_Persona_SetDisplayName : NimbleCommand
    {
        /// <summary>
        /// Error code meaning the name is already taken; it maps to Fail_PersonaNameDuplicate.
        /// </summary>
        private const uint DuplicateNameErrorCode = 201u;
        /// <summary>
        /// Codes from 1001 through 1999 inclusive are treated as network errors and map to
        /// Fail_NotConnected.
        /// </summary>
        private const uint NetworkErrorCodeMin = 1001u;
        private const uint NetworkErrorCodeMax = 1999u;

        public string displayName;

        public NimbleService_Persona_SetDisplayName(string displayName)
        {
            this.displayName = displayName;
        }

        protected override void StartCommand()
        {
            UpdatePersonaDisplayName();
        }

        public void UpdatePersonaDisplayName()
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                OnNameEntryInvalid();
                return;
            }

            NimbleNexus.SetDisplayName(displayName, PersonaSetDisplayNameCallback);
        }

        private void PersonaSetDisplayNameCallback(string displayName, NimbleBridge_Error error)
        {
            if ((error != null && !error.IsNull()))
            {
                // Codes are compared as uint. For example, 201 gives a duplicate name, 1500 falls
                // in the network range, and 1000 or 2000 end in plain Fail.
                if ((uint)error.GetCode() == DuplicateNameErrorCode)
                {
                    OnNameEntryIsDuplicate();
                }

                else if ((uint)error.GetCode() >= NetworkErrorCodeMin && (uint)error.GetCode() <= NetworkErrorCodeMax)
                {
                    OnNetworkError();
                }

                else
                {
                    OnNameEntryInvalid();
                }

                // The error is logged after the status has been set and OnDone called, in every
                // error case.
                IxlaRiaLog.LogError("=> Persona Set Display Name Error: " + error.GetCode() + " Reason: " + error.GetReason());
            }

            else
            {
                OnNameEntryValid();
            }
        }

        private void OnNameEntryIsDuplicate()
        {
            status = NimbleCommandStatus.Fail_PersonaNameDuplicate;
            OnDone();
        }

        private void OnNameEntryInvalid()
        {
            status = CommandStatus.Fail;
            OnDone();
        }

        private void OnNameEntryValid()
        {
            status = CommandStatus.Success;
            OnDone();
        }

        private void OnNetworkError()
        {
            status = NimbleCommandStatus.Fail_NotConnected;
            OnDone();
        }
    }
}
