/*
 * A view that exposes the deck-name input field and raises a dismiss signal for its mediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace BravoNor.HeroSelect {
	public class DeckNameScreenView : View {

		public InputField NameInput;

		public Signal OnDismissSignal = new Signal();
	
		public void OnDismiss() {
			this.OnDismissSignal.Dispatch();
		}

	}
}
