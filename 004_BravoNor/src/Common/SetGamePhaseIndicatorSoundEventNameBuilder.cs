/*
 * Produces the sound event name for a game phase change; the name is fixed at construction from
 * the animation's new phase.
 */
using Assets.Scripts.Game;

namespace BravoNor.Common
{
    public class SetGamePhaseIndicatorSoundEventNameBuilder : SoundEventNameBuilder
    {
        private readonly string Phase;

        //-----------------------
        public SetGamePhaseIndicatorSoundEventNameBuilder(UpdatePhaseIndicatorEffectAnimation effectAnimation)
        {
            // NewPhase is formatted through its string form, so a phase that prints as Foo gives
            // Play_UI_Game_ChangePhase_Foo.
            Phase = string.Format("Play_UI_Game_ChangePhase_{0}", effectAnimation.NewPhase);
        }

        //-----------------------
        public string EventName
        {
            get
            {
                return Phase;
            }
        }
    }
}
