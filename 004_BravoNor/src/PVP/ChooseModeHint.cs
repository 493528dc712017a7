/*
 * Sets the Animator's IsModeChosen flag to true for any PVP mode except None. Awake caches the
 * Animator, so it must run before SetMode.
 */
using UnityEngine;

namespace BravoNor.PVP
{
	public class ChooseModeHint : MonoBehaviour
	{
		private Animator Animator;

		public void Awake()
		{
			Animator = GetComponent<Animator>();
		}

		public void SetMode(Engine.PvpMode mode)
		{
			bool isModeChosen = mode != Engine.PvpMode.None;
			Animator.SetBool(PvpModeSelectAnimatorProperty.IsModeChosen.Id, isModeChosen);
		}
	}
}
