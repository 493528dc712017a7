/*
 * Seeds the player's PvE Elo user tag from the GATS client's "InitialPveElo" integer property,
 * passing 1600 as the default value, and then saves the user so the tag is persisted.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Identity;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
    public class InitializePveEloCommand : TimedCommand
    {
        private const string INITIAL_PVE_ELO = "InitialPveElo";

		[Inject] public UserService UserService {private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }

        protected override void OnExecute()
        {
            int pveElo = GatsClient.GetIntegerProperty(INITIAL_PVE_ELO, 1600);
            UserService.Tag(UserTag.PvEPlayerElo, pveElo);
            UserService.Save();
        }
    }
}
