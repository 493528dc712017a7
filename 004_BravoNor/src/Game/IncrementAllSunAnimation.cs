using System.Collections.Generic;

namespace BravoNor.Game
{
    /// <summary>
    /// Groups child animations that run together; it is done, and may yield, only when every child
    /// is done.
    /// </summary>
    public class IncrementAllSunAnimation : EffectAnimation
    {
        public IncrementAllSunAnimation()
        {
            ChildAnimations = new List<EffectAnimation>();
        }

        public override bool IsCompleted()
        {
            return AreChildAnimationsComplete();
        }

        public override bool CanYield()
        {
            return AreChildAnimationsComplete();
        }

        protected override void OnStarted()
        {
            foreach(var childEffect in ChildAnimations) {
                childEffect.Start();
            }
        }

        private bool AreChildAnimationsComplete()
        {
            // An empty child list counts as complete right away.
            foreach(var childEffect in ChildAnimations) {
                if (!childEffect.IsCompleted()) {
                    return false;
                }
            }
            return true;
        }

        public List<EffectAnimation> ChildAnimations { get; private set; }

    }
}
