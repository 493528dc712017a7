/*
 * Turns a box collider on or off through SetEnabled; the collider is assigned on the component.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Common
{
	public class ScreenInputBlockerView : View
	{
		public BoxCollider BoxCollider;

		public void SetEnabled(bool enable)
		{
			BoxCollider.enabled = enable;
		}
	}
}
