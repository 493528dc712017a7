/*
 * Sends a direct message of type "chat" through the shared message command. On success it
 * dispatches OnSentDirectChatMessageSignal with an outgoing direct-message record built from the
 * recipient and the text.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_SendChatMessage : NimbleCommand_SendMessage
    {
        public NimbleCommand_SendChatMessage(string personaID, string message) : base(personaID, message, "chat")
        {

        }

        public override void OnSuccess()
        {
            ChatEventRecord record = ChatEventRecord.CreateOutgoingDirectMsg(RecipientPersonaID, MessageToSend);
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(record);
        }
    }
}
