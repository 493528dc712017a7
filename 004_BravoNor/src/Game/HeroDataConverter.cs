/*
 * Produces a HeroConfig from state the implementer holds, with no input.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface HeroDataConverter
    {
        HeroConfig ToHeroConfig();
    }
}
