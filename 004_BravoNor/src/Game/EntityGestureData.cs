/*
 * Holds a gesture's source and target entity ids; the tap, drag and drop properties are aliases
 * over those two fields, so TappedEntityId and DroppedOnEntityId read and write the same value.
 */
using UnityEngine;

namespace BravoNor.Game {
	public class EntityGestureData {
		public int SourceEntity;
		public int TargetEntity;
		public bool Handled;
		public int OrderInTargetLocation;
		public int TappedEntityId {
			get
			{
				return TargetEntity;
			}
			set
			{
				TargetEntity = value;
			}
		}
		public int DraggedEntityId {
			get
			{
				return SourceEntity;
			}
			set
			{
				SourceEntity = value;
			}
		}
		public int DroppedOnEntityId {
			get
			{
				return TargetEntity;
			}
			set
			{
				TargetEntity = value;
			}
		}
		public const int INVALID_ORDER_IN_TARGET_LOCATION = -1;
	}
}
