// Stand-in server: a player's selection data as the client sends it (base64 of the protobuf
// PlayerSelectionData, read with the project's own serializer), and the deck rule the server
// checks before it lets a player into matchmaking.
using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;

namespace GameServer
{
    public class SelectionData
    {
        static readonly ModelSerializationPlatform Serializer = new ModelSerializationPlatform(new BitSmasher());

        public string PlayerId;
        /// <summary>
        /// "P" or "Z", the faction letters of the matchmaking requests.
        /// </summary>
        public string Faction;
        /// <summary>
        /// The whole selection: deck, hero and the rest, as the client sent it.
        /// </summary>
        public PlayerSelectionData Selection;
        Dictionary<string, Dictionary<int, int>> Deck;

        /// <summary>
        /// Throws FormatException when the text is not base64 of a selection with a faction.
        /// </summary>
        public static SelectionData FromBase64(string text)
        {
            try
            {
                var selection = Serializer.Deserialize(Convert.FromBase64String(text ?? string.Empty), new PlayerSelectionData());
                return new SelectionData
                {
                    PlayerId = selection.PlayerId,
                    Faction = MatchmakingClient.GetFactionStringFromFactionType(selection.Faction),
                    Selection = selection,
                    Deck = selection.Deck
                };
            }
            catch (Exception e) when (!(e is FormatException))
            {
                throw new FormatException(e.Message, e);
            }
        }

        /// <summary>
        /// The deck rule of the client's deck builder (004 DeckTheme): the main deck holds
        /// deckSize cards, at most maxCopies of any one card.
        /// </summary>
        public bool HasValidMainDeck(int deckSize, int maxCopies)
        {
            Dictionary<int, int> main;
            if (Deck == null || !Deck.TryGetValue(PlayerSelectionData.MainDeckKey, out main))
            {
                return false;
            }
            int total = 0;
            foreach (var count in main.Values)
            {
                if (count < 1 || count > maxCopies)
                {
                    return false;
                }
                total += count;
            }
            return total == deckSize;
        }
    }
}
