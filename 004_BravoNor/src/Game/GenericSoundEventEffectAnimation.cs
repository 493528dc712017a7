/*
 * Effect animation that plays AudioEvent through the sound manager as soon as it starts, so
 * AudioEvent must be set before then. It then marks itself complete and dispatches CompleteSignal
 * with itself in the same call. It finishes instantly, and CanYield always returns true.
 */
namespace BravoNor.Game
{
    public class GenericSoundEventEffectAnimation : EffectAnimation
    {
        bool IsComplete;
        public string AudioEvent;

        [Inject]
        public SoundManagerInterface SoundManagerInterface { private get; set; }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        override protected void OnStarted()
        {
            SoundManagerInterface.GenericSoundEvent(AudioEvent, null);
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
