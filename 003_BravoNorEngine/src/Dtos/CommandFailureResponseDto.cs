/*
 * Reports a failed command by its type name and a reason string.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
    [ExcludeFromCodeCoverage]
    public class CommandFailureResponseDto
    {
        public string CommandType;
        public string Reason;
    }
    
    [ExcludeFromCodeCoverage]
    public class CommandFailureResponseReason
    {
        /// <summary>
        /// Reason values meant for CommandFailureResponseDto.Reason, compared as plain text.
        /// </summary>
        public const string Indeterminate = "Indeterminate";
        public const string GameNotFound = "GameNotFound";
        public const string ServiceFailure = "ServiceFailure";
        public const string Cheater = "Cheater";
    }
}
