/*
 * Connects a DeckWidgetView's edit, create and select buttons to signals that open the deck
 * editor, the new-deck hero selection or the deck selector. SetView detaches from the previous
 * view before attaching to the new one.
 */
using BravoNor.DeckEditor;
using BravoNor.UI;
using BravoNor.Game;
using BravoNor.HeroSelect;

namespace BravoNor.UI
{
	public class DeckWidgetViewController
	{
		private DeckWidgetView View;

		[Inject] public GameConfig Config { private get; set; }

		[Inject] public ShowDeckEditorForActiveDeckSignal ShowDeckEditorForActiveDeckSignal { private get; set; }

		[Inject] public ShowSelectHeroForNewDeckScreenSignal ShowSelectHeroForNewDeckScreenSignal { private get; set; }
		
		[Inject] public ShowDeckSelectorForActiveDeckSignal ShowDeckSelectorForActiveDeckSignal { private get; set; }

		/// <summary>
		/// Unregistering first prevents duplicate listeners when the same view is set twice.
		/// Passing null only detaches.
		/// </summary>
		public void SetView(DeckWidgetView view)
		{
			UnRegisterViewHandlers();
			View = view;
			RegisterViewHandlers();
		}

		private void UnRegisterViewHandlers()
		{
			if (null != View)
			{
				View.EditButton.TapSignal.RemoveListener(HandleDeckEditTapped);
				View.CreateDeckButton.TapSignal.RemoveListener(HandleCreateNewDeckTapped);
				View.SelectedDeckButton.TapSignal.RemoveListener(HandleDeckWidgetTapped);
			}
		}

		private void RegisterViewHandlers()
		{
			// All three buttons are dereferenced without checks, so any view given here must have
			// them assigned.
			if (null != View)
			{
				View.EditButton.TapSignal.AddListener(HandleDeckEditTapped);
				View.CreateDeckButton.TapSignal.AddListener(HandleCreateNewDeckTapped);
				View.SelectedDeckButton.TapSignal.AddListener(HandleDeckWidgetTapped);
			}
		}

		private void HandleDeckWidgetTapped()
		{
			ShowDeckSelectorForActiveDeckSignal.Dispatch();
		}

		private void HandleCreateNewDeckTapped()
		{
			// The faction is read from the current player selection at tap time, not when the view
			// was set.
			ShowSelectHeroForNewDeckScreenSignal.Dispatch(Config.PlayerSelectionData.Faction);
		}

		private void HandleDeckEditTapped()
		{
			ShowDeckEditorForActiveDeckSignal.Dispatch();
		}
	}
}
