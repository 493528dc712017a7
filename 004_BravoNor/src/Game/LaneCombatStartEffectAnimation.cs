/*
 * Animation that finishes immediately and can yield; starting it dispatches the lane-combat-start
 * signal with its LaneId.
 */
namespace BravoNor.Game
{
    public class LaneCombatStartEffectAnimation : EffectAnimation
    {
        /// <summary>
        /// Filled in from the combat-start record before queuing.
        /// </summary>
        public int LaneId;

        [Inject]
        public LaneCombatStartSignal LaneCombatStartSignal { private get; set; }

        public override bool IsCompleted()
        {
            return true;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            LaneCombatStartSignal.Dispatch(LaneId);
        }
    }
}
