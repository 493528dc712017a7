/*
 * Reports a successful command by the name of its type.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
	[ExcludeFromCodeCoverage]
    public class CommandSuccessResponseDto
    {
        public string CommandType;
    }
}
