/*
 * Declares a deck theme's parameters. These are hero ids, cost target counts and affinities as
 * arrays, fighter and effect target counts, a type weight, and rarity affinities. They also
 * include subtype, tag and card-name affinity lists, and a random weight maximum.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface DeckThemeInterface
    {
        ICollection<string> GetHeroIds();
        int[] GetCostTargetCounts();
        float[] GetCostAffinities();
        string Name { get; }
        int GetFighterTargetCount();
        int GetEffectTargetCount();
        float GetTypeWeight();
        float[] GetRarityAffinities();
        IList<DeckTheme.AffinityKeyValue> GetSubtypeAffinities();
        IList<DeckTheme.AffinityKeyValue> GetTagAffinities();
        IList<DeckTheme.CardAffinityKeyValue> GetCardNameAffinities();
        float GetRandomWeightMax();
    }
}
