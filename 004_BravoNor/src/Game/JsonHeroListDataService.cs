/*
 * Reads the list of hero id strings from the heroes asset folder.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class JsonHeroListDataService : JsonDataService<List<string>>
    {
        protected override string GetRelativePath()
        {
            return "DataAssets/Heroes/";
        }
    }
}
