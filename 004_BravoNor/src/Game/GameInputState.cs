/*
 * Lists the game's input states with implicit values: Default is 0 and the default value, and
 * SelectPlaySuperblockTarget is 9.
 */
namespace BravoNor.Game
{
    public enum GameInputState
    {
        Default,
        NotAccepted,
        Animating,
        SelectCardToPlayInactive,
        SelectCardToPlayActive,
        SelectPlayCardTarget,
        SelectTriggeredEffectPrimaryTarget,
        SelectTriggeredEffectSecondaryTarget,
        SelectPlaySuperblock,
        SelectPlaySuperblockTarget
    }
}
