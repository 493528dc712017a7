/*
 * Test helper that flips the button's interactable state on each call.
 */
using UnityEngine;

namespace BravoNor.UI
{
	public class HeroesButtonTestRig : MonoBehaviour
	{
		public HeroesButton TestButton;

		public void ToggleButtonDisabled()
		{
			TestButton.interactable = !TestButton.interactable;
		}
	}
}
