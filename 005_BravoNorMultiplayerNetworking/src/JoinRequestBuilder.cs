/*
 * Builds the binary join-game message from a ticket in two layers. The ticket command is
 * serialized to bytes, those bytes become the Data of a PvpEnvelopeMessage tagged as a "Command"
 * of type "JoinGame", and the envelope is serialized again.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class JoinRequestBuilder
    {
        private readonly ISerializationPlatform SerializationPlatform;

        public JoinRequestBuilder(ISerializationPlatform serializationPlatform)
        {
            SerializationPlatform = serializationPlatform;
        }

        public byte[] BuildJoinGameRequest(string ticket)
        {
            var joinGameWithTicketCommandDTO = new JoinGameWithTicketCommandDto()
            {
                Ticket = ticket
            };
            var joinGameMessage = new PvpEnvelopeMessage
            {
                Type = "Command",
                DataType = "JoinGame",
                Data = SerializationPlatform.Serialize(joinGameWithTicketCommandDTO)
            };
            return SerializationPlatform.Serialize(joinGameMessage);
        }
    }
}
