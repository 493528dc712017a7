/*
 * Handles a lane-creation record: it reads the lane id and asset id and binds the matching scene
 * lane view to the new lane entity. It then queues a CreateLaneAnimation for the rollout. Binding
 * runs first, so the lane's view controller is already in the view map when the animation is
 * created.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class CreateLaneRecordProcessor
	{
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }

		[Inject]
		public LaneViewFinder LaneViewFinder { private get; set; }

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public EntityModel Model { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public IInjectionBinder Binder { private get; set; }

		public void ProcessRecord (DataBagRecord record)
		{
			int laneId = record.GetEntityId(RecordKey.LaneId);
			// A record without an AssetId yields string.Empty here.
			string assetId = record.GetValue(RecordKey.AssetId, string.Empty);

			AssignLaneViewData(laneId);

			CreateAnimation(laneId, assetId);
		}

		void CreateAnimation (int laneId, string assetId)
		{
			CreateLaneAnimation animation = AnimationFactory.CreateEffectAnimation<CreateLaneAnimation>();
			animation.LaneId = laneId;
			animation.AssetId = assetId;

			AnimationQueue.AddAnimation(animation);
		}

		void AssignLaneViewData (int laneId)
		{
			var laneEntity = Model.GetEntityById(laneId);

			int orderIndex = LaneUtils.GetCombatOrderIndex(laneEntity);

			PoolableList<LaneView> views = LaneViewFinder.FindLaneViews();
			foreach (LaneView view in views)
			{
				// Views are matched by combat order index. The first view whose index equals the
				// lane entity's gets the lane id and a fresh controller from the binder, and the
				// loop stops there. If no view matches, nothing is mapped.
				if (view.GetCombatOrderIndex() == orderIndex)
				{
					view.SetLaneId(laneEntity.Id);
					LaneViewController controller = Binder.GetInstance<LaneViewController>();
					controller.SetView(view);
					ViewMap.AddViewObject (laneEntity.Id, controller);
					break;
				}
			}

			// The pooled view list goes back to the InstanceManager after the search, whether or
			// not a view matched.
			Instances.Return(views);
		}
	}
}
