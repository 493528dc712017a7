/*
 * Command data that wraps a single Play describing a move.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
	[ExcludeFromCodeCoverage]
    public class GameCommandDto
    {
        public Play Play;
    }
}
