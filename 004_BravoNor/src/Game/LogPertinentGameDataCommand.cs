/*
 * When the defines report a debug build, writes each player's hero and full deck to the GAME log
 * channel. OnExecute checks the defines, then logs the local player followed by the opponent. Each
 * player gets one line naming the hero and one line holding the deck serialized as JSON.
 */
namespace BravoNor.Game
{
    using Application;

    using Core.Data;
    using Core.Utilities;

    using Engine;
    using Engine.Components;
    using Engine.Data;

    public class LogPertinentGameDataCommand : TimedCommand
    {
        [Inject]
        public DefineReader Defines
        {
            private get; 
            set;
        }

        [Inject]
        public DeckDataFinder DeckDataFinder
        {
            private get; 
            set;
        }

        [Inject]
        public GameModel GameModel
        {
            private get; 
            set;
        }

        [Inject]
        public JsonClassDeserializationWrapper JsonWraps
        {
            private get; 
            set;
        }

        [Inject]
        public ChannelLogger ChannelLogger
        {
            private get; 
            set;
        }
            
        [Inject]
        public EntityModel EntityModel
        {
            private get; 
            set;
        }

        protected override void OnExecute()
        {
            if (Defines.IsDebug())
            {
                LogDecks();
            }
        }

        private void LogDecks()
        {
            int localPlayerId = GameModel.LocalPlayerId;
            int opponentPlayerId = GameModel.OpponentPlayerId;

            LogByPlayerId(localPlayerId);
            LogByPlayerId(opponentPlayerId);
        }

        /// <summary>
        /// The player id is used as an entity id to look up the player's entity and read the hero
        /// id. DeckDataFinder receives the same id to find that player's deck, which is then
        /// serialized as DeckData.
        /// </summary>
        private void LogByPlayerId(int playerId)
        {
            DeckData data = DeckDataFinder.FindDeck(playerId);
            string heroId = PlayerUtils.GetHeroIdFromPlayer(EntityModel.GetEntityById(playerId));
            ChannelLogger.LogDebug("GAME", "Player id " + playerId + " playing as hero " + heroId);
            string json = JsonWraps.Serialize(typeof(DeckData), data);
            ChannelLogger.LogDebug("GAME", json);
        }
    }
}
