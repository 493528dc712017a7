/*
 * A fade state: a faded flag, a layer, an alpha value and a backdrop game object.
 */
using UnityEngine;

namespace BravoNor.UI
{
	public struct FadeStateValues
	{
		public bool IsFaded;
		public int Layer;
        public float FadeAlpha;
		public GameObject ToBackdrop;
	}
}
