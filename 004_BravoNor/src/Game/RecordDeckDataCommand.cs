/*
 * Collects the player's and opponent's decks for the current match and dispatches them, with the
 * player deck id, on a metrics signal. The array holds the player deck at index 0 and the opponent
 * deck at index 1. Both the player deck id and the player deck data try a primary source first and
 * then a fallback.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.CopernicusEvents;
using System.IO;

namespace BravoNor.Game
{
    public class RecordDeckDataCommand : TimedCommand
    {
        [Inject] public CurrentNodeConfigGrabber Graboid { private get; set; }
        [Inject] public DeckDataService DeckDataService { private get; set; }
        [Inject] public PlayerDataService PlayerDataService { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public MatchType MatchType { private get; set; }
        [Inject] public RecordDecksForMetricsSignal RecordDecksForMetricsSignal { private get; set; }

        protected override void OnExecute()
        {
            string playerDeckId  = GetPlayerDeckId();
            DeckData[] decks =  {GetPlayerDeckData(), GetOpponentDeckData()};

            RecordDecksForMetricsSignal.Dispatch(decks, playerDeckId);
        }

        private string GetPlayerDeckId()
        {
            // The id from the player selection wins. If it is empty, the current node config's
            // player deck id is used instead. If both are empty, the method throws.
            string playerDeckId = GameConfig.PlayerSelectionData.DeckId;
            if (string.IsNullOrEmpty(playerDeckId))
            {
                playerDeckId = Graboid.GrabCurrentConfig().PlayerConfig.DeckId;
            }
            if (string.IsNullOrEmpty(playerDeckId))
            {
                throw new InvalidDataException("Could not fetch the player deck Id");
            }

            return playerDeckId;
        }

        private DeckData GetPlayerDeckData()
        {
            string playerDeckId = GetPlayerDeckId();

            DeckData deckData;

            // The player's own decks are tried first. On MissingDeckException the deck service is
            // used instead, and a null result from either source throws.
            try
            {
                deckData = PlayerDataService.GetDeckData(GameConfig.PlayerSelectionData.PlayerId, playerDeckId);
            }
            catch (MissingDeckException)
            {
                deckData = DeckDataService.GetDeck(playerDeckId);
            }

            if (deckData == null)
            {
                string errorMsg = string.Format("DeckId of \"{0}\" fetched null deck data.", playerDeckId);
                throw new InvalidDataException(errorMsg);
            }

            return deckData;
        }

        private DeckData GetOpponentDeckData()
        {
            // In PvP matches the opponent slot is filled with an empty DeckData. Otherwise it
            // holds the deck named by the current node config's opponent deck id.
            return MatchType.IsPvp() ? new DeckData() : GetAiDeck();
        }

        private DeckData GetAiDeck()
        {
            string aiDeckId = Graboid.GrabCurrentConfig().OpponentConfig.DeckId;
            DeckData aiDeckData = DeckDataService.GetDeck(aiDeckId);
            return aiDeckData;
        }
    }
}
