using System.Collections.Generic;
using BravoNor.Core.Data;

namespace BravoNor.Core.Services
{
    public interface HeroDataService
    {
        HeroConfig GetHero(string heroId);

        /// <summary>
        /// The order of the returned ids is left to the implementation.
        /// </summary>
        List<string> GetAllHeroIds();
    }
}
