/*
 * Reports whether an input state is one where a drag is choosing where to play a card or
 * superblock, namely the three states listed below.
 */
namespace BravoNor.Game
{
    public class GameInputStateUtils
    {
        public static bool IsChooseTargetForPlayCardState(GameInputState inputState)
        {
            return inputState == GameInputState.SelectPlayCardTarget ||
                inputState == GameInputState.SelectCardToPlayActive ||
                inputState == GameInputState.SelectPlaySuperblockTarget;
        }
    }
}
