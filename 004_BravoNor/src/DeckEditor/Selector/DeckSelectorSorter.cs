/*
 * Orders deck selection items for the selector. Each item's Type maps to a rank in DeckPriorities,
 * and any type with the Selected bit counts as Selected. Two items of the same unselected type
 * fall back to the faction's recency map from RecentDeckHelper.
 */
using System.Collections.Generic;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Engine.Data;

namespace BravoNor.DeckEditor.Selector
{
  public class DeckSelectorSorter
  {
    /// <summary>
    /// Lower ranks sort first, so Locked, at int.MaxValue - 1, goes last. A Type that is not one of
    /// these keys makes the indexer throw KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<DeckSelectorType, int> DeckPriorities = new Dictionary<DeckSelectorType, int>
    {
      { DeckSelectorType.Create,  0 },
      { DeckSelectorType.Selected, 1 },
      { DeckSelectorType.New | DeckSelectorType.Normal, 2 },
      { DeckSelectorType.New  | DeckSelectorType.Invalid, 3 },
      {  DeckSelectorType.Normal, 4 },
      {  DeckSelectorType.Invalid, 5 },
      { DeckSelectorType.Locked, int.MaxValue - 1 },
    };

    private readonly IDictionary<PlayerDeck, int> SortedDeckMap;

    public DeckSelectorSorter(RecentDeckHelper recentDeckHelper, FactionType faction)
    {
      SortedDeckMap = recentDeckHelper.GetSortedFactionPlayerDeckMap(faction);
    }

    public int DeckSorter(DeckSelectionItem a, DeckSelectionItem b)
    {
      var aType = a.Type;
      var bType = b.Type;
      var sameSelectType = false;
      if ((aType & DeckSelectorType.Selected) != 0)
      {
        aType = DeckSelectorType.Selected;
        sameSelectType = true;
      }
      if ((bType & DeckSelectorType.Selected) != 0)
      {
        bType = DeckSelectorType.Selected;
        sameSelectType = true;
      }

      // If either side is selected, the ranks are compared even when both ranks are equal. For
      // example, Selected (1) against Normal (4) gives -1, while two Normal items are ordered by
      // recency.
      return sameSelectType || aType != bType ? DeckPriorities[aType].CompareTo(DeckPriorities[bType]) : SortBasedOnRecentUsed(a, b);
    }

    private int SortBasedOnRecentUsed(DeckSelectionItem a, DeckSelectionItem b)
    {
      // A null DeckData, or a deck missing from the map, gets int.MaxValue and sorts after every
      // deck that has a recency value.
      var aSortMap = a.DeckData != null && SortedDeckMap.ContainsKey(a.DeckData) ? SortedDeckMap[a.DeckData] : int.MaxValue;
      var bSortMap = b.DeckData != null && SortedDeckMap.ContainsKey(b.DeckData) ? SortedDeckMap[b.DeckData] : int.MaxValue;
      return aSortMap.CompareTo(bSortMap);
    }
  }
}
