/*
 * Command data holding the ticket string used to join a game.
 */
namespace BravoNor.Engine.Dtos
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class JoinGameWithTicketCommandDto
    {
        public string Ticket { get; set; }
    }
}
