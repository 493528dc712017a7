/*
 * Lets the player rename the currently selected deck. On registration the mediator finds the deck
 * whose id is in the game config's player selection and copies its name into the view's input
 * field. On dismiss it writes the edited text back to that deck, saves only when the text differs,
 * and then pops the screen.
 */
using BravoNor.Common;
using BravoNor.Decks;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeroSelect;
using strange.extensions.mediation.impl;

namespace BravoNor.HeadQuarters {
	public class DeckNameScreenViewMediator : Mediator {

		private PlayerDeck PlayerDeck;

		[Inject]
		public DeckNameScreenView View {
			private get;
			set;
		}

		[Inject]
		public ScreenLoader ScreenLoader {
			private get;
			set;
		}

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public PlayerDeckProvider PlayerDeckProvider { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();

			this.View.OnDismissSignal.AddListener(this.OnDismiss);

			this.PlayerDeck = this.PlayerDeckProvider.FindDeckById(GameConfig.PlayerSelectionData.DeckId);

			this.View.NameInput.text = this.PlayerDeck.Name;
		}

		private void OnDismiss() {
			// This comparison has to run before the assignment below, or it would always be false.
			// For example, with "Aggro" left unchanged the deck is neither marked modified nor
			// persisted.
			bool nameChanged = this.PlayerDeck.Name != this.View.NameInput.text;
			this.PlayerDeck.Name = this.View.NameInput.text;

			if (nameChanged) {
				// Mark the deck first, then persist.
				this.PlayerDeckProvider.MarkDeckAsModified(this.PlayerDeck.Id);
				this.PlayerDeckProvider.PersistChanges();
			}

			ScreenLoader.PopScreen();
		}
			
		public override void OnRemove()
		{
			this.View.OnDismissSignal.RemoveListener(this.OnDismiss);

			base.OnRemove();
		}

	}
}
