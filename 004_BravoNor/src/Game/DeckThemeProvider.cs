/*
 * Returns the deck themes usable by a hero, loading all themes stored under one name on first use
 * and reusing that result afterwards.
 */
using System.Collections.Generic;

namespace BravoNor.Game {
    /// <summary>
    /// Loads deck themes from disk
    /// </summary>
    public class DeckThemeProvider {
        public const string ALL_DECK_THEMES_NAME = "DeckThemes";

        [Inject]
        public DeckThemeLoaderInterface DeckThemeLoader { private get; set; }

        private IEnumerable<DeckThemeInterface> DeckThemes;

        public List<DeckThemeInterface> GetThemesForHero(string heroId) {
            var deckThemes = GetDeckThemes();
            var matchingThemes = new List<DeckThemeInterface>();

            foreach (var deckTheme in deckThemes) {
                var deckThemeHeroIds = deckTheme.GetHeroIds();
                // A theme matches if its hero list names the hero or contains the literal "All".
                if (deckThemeHeroIds.Contains(heroId) || deckThemeHeroIds.Contains("All")) {
                    matchingThemes.Add(deckTheme);
                }
            }
            return matchingThemes;
        }

        private IEnumerable<DeckThemeInterface> GetDeckThemes() {
            // The loader runs only while the field is null, so every later call reuses the first
            // result.
            if (DeckThemes == null) {
                DeckThemes = DeckThemeLoader.LoadAll(ALL_DECK_THEMES_NAME);
            }
            return DeckThemes;
        }
    }
}
