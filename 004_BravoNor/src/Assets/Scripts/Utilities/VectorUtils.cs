/*
 * Static helpers for 2D aiming and screen-to-world conversion. RotateToTarget gives a Z-axis
 * rotation that points an object's local up axis at a target.
 */
using UnityEngine;

namespace Assets.Scripts.Utilities
{
	public class VectorUtils
	{
		public VectorUtils()
		{

		}

		public static Quaternion RotateToTarget(Vector3 sourcePosition, Vector3 targetPosition)
		{
			Vector3 difference = targetPosition - sourcePosition;
			if (difference != Vector3.zero)
			{
				// Atan2 measures from +X, and subtracting 90 lines up local +Y instead. A target
				// straight above gives 90 - 90 = 0 degrees.
				float rotationAngle = (Mathf.Atan2(difference.y, difference.x)) * Mathf.Rad2Deg - 90f;
				return Quaternion.AngleAxis(rotationAngle, Vector3.forward);
			}
			else
			{
				return Quaternion.AngleAxis(0, Vector3.forward);
			}
		}

		public static Vector3 ScreenToWorldPoint(Vector2 screenPosition)
		{
			return Camera.main.ScreenToWorldPoint(screenPosition);
		}
	}
}
