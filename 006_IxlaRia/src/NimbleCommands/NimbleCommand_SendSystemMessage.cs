/*
 * Sends a message of type "system" through the shared message command. On success it builds a
 * system chat record and dispatches it on the same OnSentDirectChatMessageSignal used for chat
 * messages.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_SendSystemMessage : NimbleCommand_SendMessage
    {
        public NimbleCommand_SendSystemMessage(string personaID, string message) : base(personaID, message, "system")
        {

        }

        public override void OnSuccess()
        {
            ChatEventRecord record = ChatEventRecord.CreateSystemChatMsg(RecipientPersonaID, MessageToSend); 
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(record);
        }
    }
}
