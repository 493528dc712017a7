/*
 * Declares loading all deck themes found under a resource path.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface DeckThemeLoaderInterface
    {
        IEnumerable<DeckThemeInterface> LoadAll(string resourcePath);
    }
}
