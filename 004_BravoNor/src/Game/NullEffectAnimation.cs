using BravoNor.Utilities;

namespace BravoNor.Game
{
    /// Represents a Null animation, which is just a placeholder.
    public class NullEffectAnimation : EffectAnimation
    {
        public override bool IsCompleted()
        {
            return true;
        }

        public override bool CanYield()
        {
            return true;
        }

        /// <summary>
        /// Completes synchronously inside Start, so listeners must be attached before Start is
        /// called.
        /// </summary>
        protected override void OnStarted()
        {
            this.CompleteSignal.Dispatch(this);
        }
    }

}
