/*
 * Finds every entity under the injected tap position and dispatches EntityTappedSignal with
 * gesture data built for each one.
 */
using BravoNor.Application;
using UnityEngine;
namespace BravoNor.Game
{
	public class HandleBoardTappedCommand : HeroesCommand
	{
		[Inject]
		public Vector3 TapPosition { private get; set; }
		
		[Inject]
		public EntityGestureDataFactory GestureDataFactory { private get; set; }
		
		[Inject]
		public EntityTappedSignal EntityTappedSignal { private get; set; }
		
		[Inject]
		public ViewEntityOverlapFinder ViewEntityOverlapFinder { private get; set; }
		
		public override void Execute()
		{
			var overlappedIds = ViewEntityOverlapFinder.GetOverlappedEntityIds (TapPosition);
			foreach (int id in overlappedIds) 
			{
				var gestureData = GestureDataFactory.CreateGestureDataForEntity(id, TapPosition);
				// Entities whose gesture data has OrderInTargetLocation of -1 are skipped.
				if(gestureData.OrderInTargetLocation != -1)
					EntityTappedSignal.Dispatch(gestureData);
			}
		}		
	}
}
