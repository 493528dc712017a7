/*
 * Prepares and opens the matchmaking overlay. It writes the player's identity and display name
 * into GameConfig's selection data and sets a PvP progression node. It then loads the matchmaking
 * prefab as a blocking overlay screen with PvP presence. MatchmakingStartCommand later assigns
 * this same GameConfig.PlayerSelectionData to PvpModel, so the identity must be set here first.
 */
using Lanronix.Copernicus;
using BravoNor.CopernicusEvents;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.Progression;
using BravoNor.Social;

namespace BravoNor.Matchmaking
{
    public class ShowMatchmakingCommand : Application.HeroesCommand
    {
        public const string MATCHMAKING_PREFAB_PATH = "Prefabs/UI/Matchmaking";
        
        [Inject]
        public GameConfig GameConfig { private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }
        [Inject]
        public AuthedIdentityProvider IdentityProvider { private get; set; }
        [Inject]
        public Identity.NimbleNexus NimbleNexus { private get; set; }
        
        public override void Execute()
        {
            GameConfig.PlayerSelectionData.PlayerId = IdentityProvider.GetIdentity();
            GameConfig.PlayerSelectionData.PlayerName = NimbleNexus.GetDisplayName();
            GameConfig.ProgressionNode = new ProgressionNode("PvP_Progression", 112, "PVP_Node", 0);
            
            Screen.PrefabPaths.Add(MATCHMAKING_PREFAB_PATH);
            Screen.Name = "Matchmaking";
            Screen.ScreenConfig.Presence = HeroesPresenceKey.GamePvp;
            // The overlay blocks, and the matchmaking mediator later removes it through
            // ScreenLoader.PopScreen.
            ScreenLoader.OverlayScreenBlocking(Screen);
        }
    }
}
