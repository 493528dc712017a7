/*
 * Builds and tracks one faction's deck widgets in the deck selector. Setup stores the faction, the
 * template object to copy and the parent to copy it into. CreateSetupNewDeck then instantiates one
 * widget per deck. FinishAdding sorts the widgets and reorders their siblings, selects the first
 * selectable one if nothing is selected, appends the create-deck widget and hides the template.
 * Selecting marks the Selected bit in the widget's State; DeckSelectedSignal fires only for
 * selections made after setup through DeckIsSelected. Unregister destroys the widgets and drops
 * every reference, so Setup must run again before reuse.
 */
using BravoNor.Common;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.UI;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
  public class DeckSelectorSelectionItemController
  {
    [Inject]
    public GameObjectInstantiator GameObjectInstantiator { private get; set; }

    [Inject]
    public RecentDeckHelper RecentDeckHelper { private get; set; }
    [Inject]
    public DeckWidgetFactory WidgetFactory { private get; set; }
    [Inject]
    public DeckWidgetCreateViewController DeckWidgetCreateViewController { private get; set; }
    [Inject]
    public DeckWidgetConfigurator WidgetConfigurator { private get; set; }
    [Inject]
    public DeckSelectedSignal DeckSelectedSignal { private get; set; }

    /// <summary>
    /// Holds every created item, including the create-deck widget; SelectableItems holds only the
    /// items that matched SelectMask when they were created.
    /// </summary>
    public readonly List<DeckSelectionItem> DeckWidgetItems = new List<DeckSelectionItem>();
    private readonly List<DeckSelectionItem> SelectableItems = new List<DeckSelectionItem>();
    /// <summary>
    /// Null until the first selection, and again after Unregister.
    /// </summary>
    private DeckSelectionItem SelectedDeckWidgetView;
    private GameObject ItemContainer;
    private GameObject Container;
    /// <summary>
    /// False during Setup and until FinishAdding ends, which keeps the automatic first selection
    /// from dispatching DeckSelectedSignal.
    /// </summary>
    private bool IsFinishedSetup;

    public FactionType FactionType { get; private set; }

    public void Setup(FactionType factionType, GameObject itemContainer, GameObject container)
    {
      FactionType = factionType;
      ItemContainer = itemContainer;
      Container = container;
      IsFinishedSetup = false;
    }

    public void Unregister()
    {
      // Walks backwards because RemoveItem removes entries from DeckWidgetItems during the loop.
      for (var i = DeckWidgetItems.Count - 1; i >= 0; --i)
      {
        var item = DeckWidgetItems[i];
        RemoveItem(item);
      }
      ItemContainer = null;
      Container = null;
      SelectedDeckWidgetView = null;
      // Still needed: RemoveItem returns early for items without a view and leaves them in both
      // lists.
      DeckWidgetItems.Clear();
      SelectableItems.Clear();
    }

    public void RemoveItem(DeckSelectionItem item)
    {
      if (item.DeckWidgetView == null)
      {
        return;
      }
      if (SelectableItems.Contains(item))
      {
        SelectableItems.Remove(item);
      }
      item.DestroyItem();
      DeckWidgetItems.Remove(item);
    }

    internal void UpdateSelectedDeckAfterDelete(DeckWidgetView deletedView)
    {
      // Only a deletion of the currently selected widget moves the selection; otherwise the
      // current one stays.
      if (SelectedDeckWidgetView == null || SelectedDeckWidgetView.DeckWidgetView != deletedView)
      {
        return;
      }
      if (SelectableItems.Count == 0)
      {
        return;
      }

      SelectedDeckWidgetView = null;
      // Falls back to the first selectable item without dispatching, so no new deck id is sent.
      SelectDeckItem(SelectableItems[0], false);
    }

    internal void FinishAdding()
    {
      var sorter = new DeckSelectorSorter(RecentDeckHelper, FactionType);
      // Sorts before the create-deck widget exists, so that widget is never passed to the sorter.
      DeckWidgetItems.Sort(sorter.DeckSorter);
      var count = DeckWidgetItems.Count;
      for (var i = 0; i < count; i++)
      {   
        // Sibling order follows the sorted list: after sorting, the item at index 2 becomes the
        // third child.
        DeckWidgetItems[i].SetSiblingIndex(i);
      }
      if (SelectedDeckWidgetView == null && SelectableItems.Count >= 1)
      {
        SelectDeckItem(SelectableItems[0], false);
      }
      IsFinishedSetup = true;
      // The create-deck widget is added only after sorting and is moved to first sibling. It
      // appears before every deck on screen, but it is the last entry in DeckWidgetItems.
      AddDeck(true);
      // Hides the template object that each widget was instantiated from.
      ItemContainer.gameObject.SetActive(false);
    }

    internal void DeckIsSelected(DeckSelectionItem selectedItem)
    {
      SelectDeckItem(selectedItem, true);
    }

    private void SelectDeckItem(DeckSelectionItem selectedItem, bool dispatchSignal)
    {
      if (SelectedDeckWidgetView != null)
      {
        SelectedDeckWidgetView.DeckWidgetView.SetSelected(false);
        // XOR clears the Selected bit that was OR-ed in when this item was selected.
        SelectedDeckWidgetView.DeckWidgetView.State ^= DeckSelectorType.Selected;
      }
      selectedItem.DeckWidgetView.SetSelected(true);
      SelectedDeckWidgetView = selectedItem;
      SelectedDeckWidgetView.DeckWidgetView.State |= DeckSelectorType.Selected;

      // Dispatches only after FinishAdding, and only when the call came through DeckIsSelected.
      if (!IsFinishedSetup || !dispatchSignal)
      {
        return;
      }
      DeckSelectedSignal.Dispatch(SelectedDeckWidgetView.DeckId);
    }

    private DeckSelectionItem CreateDeckHolderObj()
    {
      var itemContainer = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(ItemContainer, Container);
      // Returns null when instantiation yields no object.
      return itemContainer == null ? null : CreateSelectionItem(itemContainer);
    }

    private DeckSelectionItem CreateSelectionItem(GameObject itemContainer)
    {
      var widget = WidgetFactory.CreateDeckWidgetWithSelectedFaction(itemContainer);

      var item = new DeckSelectionItem
      {
        DeckWidgetView = widget,
        ParentTransform = itemContainer.transform,
      };
      DeckWidgetItems.Add(item);
      return item;
    }

    private DeckSelectionItem AddDeck(bool isCreateButton)
    {
      var deckWidgetView = CreateDeckHolderObj();
      if (isCreateButton)
      {
        return SetupCreateView(deckWidgetView);
      }
      // New deck items go to the front of the list; FinishAdding then sets their final order.
      deckWidgetView.SetAsFirstSibling();
      return deckWidgetView;
    }
    internal DeckSelectionItem CreateSetupNewDeck(DeckSelectorType state)
    {
      var item = AddDeck(false);
      if (item == null)
      {
        return null;
      }
      item.DeckWidgetView.State = state;
      // Only items whose Type shares a bit with SelectMask can become the fallback selection.
      if ((item.Type & DeckSelectorType.SelectMask) != 0)
      {
        SelectableItems.Add(item);
      }
      return item;
    }

    private DeckSelectionItem SetupCreateView(DeckSelectionItem deckWidgetView)
    {
      var view = deckWidgetView.DeckWidgetView;
      WidgetConfigurator.Configure(view, string.Empty);
      view.SetVisible(true);
      // Makes this widget's buttons open hero selection for new decks of this faction.
      DeckWidgetCreateViewController.SetView(view, FactionType);
      deckWidgetView.SetAsFirstSibling();
      return deckWidgetView;
    }
  }
}
