/*
 * Ids for views that are not entities, paired as ally and opponent; Unused holds value one.
 */
namespace BravoNor.Game
{
    public enum NonEntityViewId
    {
        LocalMulliganScreen,
        Unused,
        AllySunCounter,
        OpponentSunCounter,
        AllyLife,
        OpponentLife,
        AllyHand,
        OpponentHand,
        AllySuperblockHand,
        OpponentSuperblockHand
    }
}
