/*
 * Response data for a PvP client: a status string taken from the constants below, a reason, and
 * optional game data such as the entity model, PvP settings and random seed state.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
    [ExcludeFromCodeCoverage]
    public class ClientPvpResponseDto
    {
        public const string Success = "success";
        public const string Failed = "failed";
        public const string WaitingForPlayer = "waiting_for_player";
        public const string AccessDenied = "access_denied";
        public const string PlayerNotFound = "player_not_joined";
        public const string GameNotFound = "game_not_found";
        public const string ActionMissing = "action_missing";
        public const string Joined = "joined";
        public const string CreateReady = "create_ready";
        public const string PlayerNotJoined = "player_not_joined";
        
        
        /// <summary>
        /// The status constants are plain strings, so a status is matched by its text value.
        /// </summary>
        public string status { get; set; }
        public string reason { get; set; }
        public EntityModel EntityModel { get; set; }
        public PvpConfig PvpConfig { get; set; }
        public RngSeedData RngSeedData { get; set; }
    }
}
