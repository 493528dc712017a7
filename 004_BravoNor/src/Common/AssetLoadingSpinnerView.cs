using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Turns a show or hide call into an Animator trigger. The trigger names are set in the
	/// inspector.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class AssetLoadingSpinnerView : View
	{
		public string ShowAnimTrigger;
		public string HideAnimTrigger;

		public void Show()
		{
			GetComponent<Animator>().SetTrigger(ShowAnimTrigger);
		}

		public void Hide()
		{
			GetComponent<Animator>().SetTrigger(HideAnimTrigger);
		}
	}
}
