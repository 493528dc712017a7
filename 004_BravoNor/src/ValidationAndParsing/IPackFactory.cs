using System;
using BravoNor.Engine.Data;

namespace ValidationAndParsing
{
    /// <summary>
    /// Builds an unopened pack from its definition against (a copy of) the player's inventory.
    /// </summary>
    public interface IPackFactory
    {
        UnopenedBoosterPack BuildPack(ICardDataProvider cardDataProvider, Random random, PackDefinition packDefinition, PlayerInventory inventory);
    }
}
