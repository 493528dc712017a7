using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// Helpers for objects attached into UI screens: copy the layer and sorting layer of the screen onto
	/// the attached object so that the same camera draws it in front of the screen, and measure a child
	/// rect in the space of a scroll content.
	/// </summary>
	public static class UIUtilities
	{
		public static void SetLayerRecursively(GameObject target, int layer)
		{
			if (target == null)
			{
				return;
			}
			target.layer = layer;
			foreach (Transform child in target.transform)
			{
				SetLayerRecursively(child.gameObject, layer);
			}
		}

		/// <summary>
		/// Gives every renderer under target the sorting layer of the canvas (its CanvasCameraSetter) that
		/// holds source.
		/// </summary>
		public static void SetRendererSortingLayerFromCanvasCameraSetter(GameObject target, GameObject source)
		{
			if (target == null || source == null)
			{
				return;
			}
			var canvasCameraSetter = source.GetComponentInParent<CanvasCameraSetter>();
			if (canvasCameraSetter == null)
			{
				return;
			}
			int sortingLayerId = canvasCameraSetter.GetLayerId();
			foreach (var renderer in target.GetComponentsInChildren<Renderer>(true))
			{
				renderer.sortingLayerID = sortingLayerId;
			}
		}

		public static void SetSpriteSortingLayerRecursively(GameObject target, int sortingLayerId)
		{
			if (target == null)
			{
				return;
			}
			foreach (var spriteRenderer in target.GetComponentsInChildren<SpriteRenderer>(true))
			{
				spriteRenderer.sortingLayerID = sortingLayerId;
			}
		}

		/// <summary>
		/// Bounds of child's own rect (not of its children) in the local space of root.
		/// </summary>
		public static Bounds CalculateRelativeRectTransformBoundsIgnoreChildren(RectTransform root, RectTransform child)
		{
			var corners = new Vector3[4];
			child.GetWorldCorners(corners);
			var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			foreach (var corner in corners)
			{
				var local = root.InverseTransformPoint(corner);
				min = new Vector3(Mathf.Min(min.x, local.x), Mathf.Min(min.y, local.y), Mathf.Min(min.z, local.z));
				max = new Vector3(Mathf.Max(max.x, local.x), Mathf.Max(max.y, local.y), Mathf.Max(max.z, local.z));
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}
}
