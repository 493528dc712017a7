/*
 * Base for commands that send one custom message of a given type to a persona through the
 * messaging service. StartCommand builds the message from recipient, type and text and sends it.
 * On success the subclass's OnSuccess runs first, then the status is set to success and OnDone is
 * called. On failure the error cause, reason and type are logged and the status is set to Fail.
 */
using IxlaRia;
using Carrot;
using UnityEngine;

namespace NimbleCommands
{
    public abstract class NimbleCommand_SendMessage : NimbleCommand
    {

        protected string RecipientPersonaID;
        protected string MessageToSend;
        protected string MessageType;

        /// <summary>
        /// Called before the command completes, so a subclass can dispatch its own signal for the
        /// sent message.
        /// </summary>
        public abstract void OnSuccess();

        public NimbleCommand_SendMessage(string personaID, string message, string messageType)
        {
            RecipientPersonaID = personaID;
            MessageToSend = message;
            MessageType = messageType;
        }

        protected override void StartCommand()
        {
            SendMessage();
        }

        protected void SendMessage()
        {
            NimbleBridge_CustomMessage nimbleMessage = new NimbleBridge_CustomMessage(RecipientPersonaID, MessageType, MessageToSend); 
            NimbleBridge_MessagingService.GetComponent().SendMessage(nimbleMessage, OnSendMessageDirect);
        }

        private void OnSendMessageDirect(NimbleBridge_Error response)
        {
            if (NimbleErrorUtilities.IsSuccess(response))
            {
                IxlaRiaLog.Log("Message " + MessageType + " [" + MessageToSend + "] to " + RecipientPersonaID + " sent successfully.");
                OnSuccess();
                SetStatusSuccess();
                OnDone();
            }
            else
            {
                IxlaRiaLog.Log(string.Format("!! SendMessageDirectError  cause {0}, reason {1}, type {2}.", response.GetCause(), response.GetReason(), response.GetType()));
                status = CommandStatus.Fail;
                OnDone();
            }
        }
    }
}
