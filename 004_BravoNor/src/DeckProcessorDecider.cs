/*
 * Chooses the deck processor for a match from the MatchType given at construction. PvP matches get
 * a PvpDeckProcessor built from GameConfig and HeroDataService; every other match gets a
 * PveDeckProcessor built from the local data provider.
 */
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.LocalDataStore;

namespace BravoNor
{
    public class DeckProcessorDecider
    {
        private readonly LocalDataProvider DataProvider;
        private readonly HeroDataService HeroDataService;
        private readonly GameConfig Config;
        private readonly MatchType MatchType;

        [Construct]
        public DeckProcessorDecider(LocalDataProvider dataProvider, HeroDataService heroDataService, GameConfig config, MatchType matchType)
        {
            DataProvider = dataProvider;
            HeroDataService = heroDataService;
            Config = config;
            MatchType = matchType;
        }

        /// <summary>
        /// Returns a new processor on each call; IsPvp is the only property checked.
        /// </summary>
        public DeckProcessor Decide()
        {
            if(MatchType.IsPvp())
            {
                return new PvpDeckProcessor(Config, HeroDataService);
            }

            return new PveDeckProcessor(DataProvider);
        }
    }
}
