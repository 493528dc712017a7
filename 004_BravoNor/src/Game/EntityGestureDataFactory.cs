/*
 * Builds gesture data for an entity by asking its mapped view, when that view is targetable, to
 * create it from the gesture position.
 */
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game {
	public class EntityGestureDataFactory
	{
		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		public virtual EntityGestureData CreateGestureDataForEntity(int entityId, Vector2 gesturePosition)
		{
			TargetableViewObject viewObject = ViewMap.GetViewObject(entityId) as TargetableViewObject;
			if (viewObject == null)
			{
				// No targetable view is mapped, so this returns data with TargetEntity set to -1
				// and SourceEntity left at 0.
				return new EntityGestureData{TargetEntity = EntityGestureData.INVALID_ORDER_IN_TARGET_LOCATION };
			}

			return viewObject.CreateGestureData(gesturePosition);
		}
	}
}
