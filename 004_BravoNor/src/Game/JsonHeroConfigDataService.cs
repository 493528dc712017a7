/*
 * Loads hero configurations by id from the heroes asset folder through the JSON base class.
 */
namespace BravoNor.Game
{
    using BravoNor.Core.Data;

    public class JsonHeroConfigDataService : JsonDataService<HeroConfig>
    {
        protected override string GetRelativePath()
        {
            return "DataAssets/Heroes/";
        }
    }
}
