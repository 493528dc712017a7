/*
 * Builds a superpower draw animation through the effect animation factory, so its injections are
 * filled. It then gives the animation the superblock hand, the card id and that hand's own draw
 * config.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Game
{
    public class DrawSuperpowerAnimationFactory
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        public virtual RegularDrawSuperpowerAnimation Create(SuperblockHandView superblockHandView, int cardId)
        {
            var animation = AnimationFactory.CreateEffectAnimation<RegularDrawSuperpowerAnimation>();
            animation.Hand = superblockHandView;
            animation.CardId = cardId;
            animation.AnimationConfig = superblockHandView.GetDrawSuperblockAnimationConfig();
            return animation;
        }
    }
}
