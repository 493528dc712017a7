/*
 * Lists unlocked heroes, as strings, for one faction.
 */
using System.Collections.Generic;

using BravoNor.Engine;

namespace BravoNor.HeroSelect
{
    public interface UnlockedHeroesSelector
    {
        IList<string> GetUnlockedHeroes(FactionType forFaction);
    }
}
