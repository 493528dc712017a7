using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    public static class FactionUtils
    {
        /// <summary>
        /// Plants and zombies oppose each other; All has no opposite and stays All.
        /// </summary>
        public static FactionType GetOpposingFaction(FactionType faction)
        {
            switch (faction)
            {
                case FactionType.Plants:
                    return FactionType.Zombies;
                case FactionType.Zombies:
                    return FactionType.Plants;
                default:
                    return faction;
            }
        }

        public static FactionType GetFactionType(EntityModel model, int playerId)
        {
            return model.GetEntityById(playerId).GetFaction();
        }
    }
}
