/*
 * A hand view that also supplies configs for the superblock draw animation and the message bubble.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface SuperblockHandView : HandView, ViewObject
    {
        DrawSuperblockAnimationConfig GetDrawSuperblockAnimationConfig();
        PlayNowOrLaterMessageConfig GetMessageBubbleConfig();
    }
}
