/*
 * Attaches a deck widget's edit, select, locked and delete buttons to signals, based on the bits
 * of the item's Type. It also dispatches the widget-selected signal right away when the item is
 * the player's current deck and SelectedDeckProvider accepts it as valid.
 */
using BravoNor.Decks;
using BravoNor.Game;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
  public sealed class DeckWidgetSelectorViewController
  {
    [Inject]
    public GameConfig GameConfig { private get; set; }

    [Inject]
    public ShowDeckEditorForPlayerDeckSignal ShowDeckEditorForPlayerDeckSignal { private get; set; }

    [Inject]
    public DeckSelectorWidgetDeletionSignal DeckSelectorWidgetDeletionSignal { private get; set; }

    [Inject]
    public DeckSelectorWidgetSelectedSignal DeckSelectorWidgetSelectedSignal { private get; set; }

    [Inject]
    public LockedItemSignal LockedSignal { private get; set; }

    [Inject]
    public SelectedDeckProvider SelectedDeckProvider { private get; set; }

    private DeckSelectorContentView ParentView;

    public void SetSelectionItem(DeckSelectorContentView parentView, DeckSelectionItem item)
    {
      ParentView = parentView;

      var view = item.DeckWidgetView;

      // EditMask gates both the edit and the delete button. SelectedDeckButton can get both the
      // select and the locked listener when Type has bits from both masks.
      SetupButtonCallback(item, DeckSelectorType.EditMask, view.EditButton, OnEditTappedCallback);
      SetupButtonCallback(item, DeckSelectorType.SelectMask, view.SelectedDeckButton, OnSelectTappedCallback);
      SetupButtonCallback(item, DeckSelectorType.Locked, view.SelectedDeckButton, OnLockedTappedCallback);
      SetupButtonCallback(item, DeckSelectorType.EditMask, view.DeleteButton, OnDeleteTappedCallback);
      
      // The initial selection requires a deck id match with GameConfig and a valid deck.
      if (GameConfig.PlayerSelectionData.DeckId == item.DeckId && SelectedDeckProvider.IsValidDeck(item.DeckData))
      {
        DeckSelectorWidgetSelectedSignal.Dispatch(item);
      }
    }

    private void SetupButtonCallback(DeckSelectionItem item, DeckSelectorType mask, HeroesButton button, System.Action<DeckSelectionItem> callback)
    {
      if ((item.Type & mask) != 0)
      {
        // The lambda captures the item, so every callback receives the widget whose button was
        // tapped.
        button.TapSignal.AddListener(() => callback.Invoke(item));
      }
    }

    private void OnEditTappedCallback(DeckSelectionItem item)
    {
      ShowDeckEditorForPlayerDeckSignal.Dispatch(item.DeckId);
    }

    private void OnSelectTappedCallback(DeckSelectionItem item)
    {
      // Taps are ignored while the widget is in its deletion state.
      if (item.IsInDeletionState)
      {
        return;
      }
      DeckSelectorWidgetSelectedSignal.Dispatch(item);
    }

    private void OnLockedTappedCallback(DeckSelectionItem item)
    {
      // Sends the parent content view's transform, not the widget's own.
      LockedSignal.Dispatch(ParentView.transform);
    }

    private void OnDeleteTappedCallback(DeckSelectionItem item)
    {
      DeckSelectorWidgetDeletionSignal.Dispatch(item);
    }
  }
}
