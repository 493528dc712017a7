/*
 * The three idle states that hero and player views take through SetIdle.
 */
namespace BravoNor.Game
{
    public enum IdleType
    {
        IdleRegular,
        IdleTense,
        IdleThinking
    }
}
