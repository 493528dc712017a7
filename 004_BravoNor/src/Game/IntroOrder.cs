/*
 * Which player's intro comes first, passed to MakeIntros as the order.
 */
namespace BravoNor.Game
{
    public enum IntroOrder
    {
        OpponentPlayerFirst,
        LocalPlayerFirst
    }
}
