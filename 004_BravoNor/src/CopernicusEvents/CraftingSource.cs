/*
 * Lists two crafting origins: Card (0) and Quest (1).
 */
namespace BravoNor.CopernicusEvents
{
    public enum CraftingSource
    {
        Card,
        Quest
    }
}
