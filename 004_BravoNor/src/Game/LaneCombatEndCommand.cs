/*
 * Turns off the combat overlay of the lane whose id is injected, and does nothing when no
 * LaneViewController is mapped to that id.
 */
namespace BravoNor.Game
{
    using BravoNor.Application;
    public class LaneCombatEndCommand : HeroesCommand
    {
        [Inject]
        public int LaneId { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public override void Execute()
        {
            var laneView = EntityViewMapper.GetViewObject<LaneViewController>(LaneId);
            if (laneView != null)
            {
                laneView.SetActiveCombatOverlay(false);
            }
        }
    }
}
