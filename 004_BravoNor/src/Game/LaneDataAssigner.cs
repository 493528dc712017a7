/*
 * Links lane entities to their scene lane views by matching combat order index. For each lane
 * entity found, the first view with the same index gets the entity's id and terrain. A
 * LaneViewController wrapping that view is then registered under the entity id, which is how
 * commands such as LaneCombatStartCommand find it later. The view collection comes from the
 * instance pool and is returned once every entity has been handled.
 */
namespace BravoNor.Game
{
    using System.Collections.Generic;
    using Core.Systems.Utilities;
    using Engine;
    using strange.extensions.injector.api;

    public class LaneDataAssigner
    {
        [Inject]
        public PlayableLocationEntityFinder LaneFinder { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public LaneViewFinder LaneViewFinder { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public IInjectionBinder Binder { private get; set; }

        public void AssignLaneData()
        {
            var laneViews = LaneViewFinder.FindLaneViews();
            var laneEntities = LaneFinder.FindLaneEntities();
            foreach(var laneEntity in laneEntities)
            {
                AssignLaneToView(laneViews, laneEntity);
            }

            Instances.Return(laneViews);
        }

        private void AssignLaneToView(IEnumerable<LaneView> laneViews, Entity laneEntity)
        {
            // An entity with no view of matching index is skipped without error, and the break
            // means a second view with the same index is never used.
            var orderIndex = Core.Utilities.LaneUtils.GetCombatOrderIndex(laneEntity);
            foreach(var laneView in laneViews)
            {
                if(laneView.GetCombatOrderIndex() == orderIndex)
                {
                    SetLaneData(laneEntity, laneView);
                    break;
                }
            }
        }

        private void SetLaneData(Entity laneEntity, LaneView laneView)
        {
            laneView.SetLaneId(laneEntity.Id);
            laneView.SetTerrainType(laneEntity);

            // The controller is resolved through the injection binder so its injected dependencies
            // are supplied, then mapped by the entity id.
            var laneViewEntityController = Binder.GetInstance<LaneViewController>();
            laneViewEntityController.SetView(laneView);
            EntityViewMapper.AddViewObject(laneEntity.Id, laneViewEntityController);
        }
    }
}
