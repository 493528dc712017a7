/*
 * Connects two injected deck widget controllers to the view's plant and zombie DeckWidget objects
 * when the mediator registers. It disconnects them by passing null when the mediator is removed.
 */
using UnityEngine.UI;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;

namespace BravoNor.PVP
{
	public class PvpFactionSelectViewMediator : Mediator
	{
		[Inject] public PvpFactionSelectView View { private get; set; }
		[Inject] public DeckWidgetViewController PlantWidgetController { private get; set; }
		[Inject] public DeckWidgetViewController ZombieWidgetController { private get; set; }

		public override void OnRegister()
		{
			PlantWidgetController.SetView(View.PlantWidget.DeckWidget);
			ZombieWidgetController.SetView(View.ZombieWidget.DeckWidget);
		}

		public override void OnRemove()
		{
			// Passing null detaches both controllers from the widgets once the view goes away.
			PlantWidgetController.SetView(null);
			ZombieWidgetController.SetView(null);
		}
	}
}
