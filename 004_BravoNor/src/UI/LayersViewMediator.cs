/*
 * Declares the screen-and-layer signal and forwards each dispatch to LayersView.AddScreenToLayer
 * while the mediator is registered.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
	public class AddScreenToLayerSignal : strange.extensions.signal.impl.Signal<ScreenToLayerValues> {}
	public class LayersViewMediator : Mediator
	{
		[Inject]
		public LayersView View { private get; set; }	

		[Inject]
		public AddScreenToLayerSignal AddScreenToLayerSignal { private get; set; }

		public override void OnRegister()
		{
			AddScreenToLayerSignal.AddListener(AddScreenToLayer);
		}
		
		public override void OnRemove()
		{
			AddScreenToLayerSignal.RemoveListener(AddScreenToLayer);
		}

		void AddScreenToLayer(ScreenToLayerValues values)
		{
			// Reparenting and any layer creation happen in the view.
			View.AddScreenToLayer (values.Screen, values.Layer);
		}
	}
}
