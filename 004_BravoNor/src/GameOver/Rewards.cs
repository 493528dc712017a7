/*
 * Holds one set of silver, gem and pack rewards, with checks for which kinds are present.
 */
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
public class Rewards
{
	public int Silver;
	public int Gems;
	public List<UnopenedBoosterPack> Packs = new List<UnopenedBoosterPack> ();
    public bool MaxSilverAcquired;
	        
    /// <summary>
    /// Only positive amounts count, and MaxSilverAcquired is ignored. Example: Silver 0, Gems 3 and
    /// no packs returns true.
    /// </summary>
    public bool HasRewards()
    {
        return (Silver > 0 || Packs.Count > 0 || Gems > 0);
    }

    public override string ToString()
    {
        // Gems and MaxSilverAcquired are left out of the text.
        return $"Silver: {Silver}, Packs: [{string.Join(", ", Packs.Select(pack => pack.ToString()).ToArray())}]";
    }

    public bool HasSilver()
    {
        return Silver > 0;
    }

    public bool HasPacks()
    {
        return Packs.Count > 0;
    }

    public bool HasGems()
    {
        return Gems > 0;
    }
}
}
