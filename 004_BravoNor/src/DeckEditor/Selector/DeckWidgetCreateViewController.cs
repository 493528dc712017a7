/*
 * Links the create-deck widget's create and select buttons to ShowSelectHeroForNewDeckScreenSignal
 * for a stored faction. SetView removes the listeners from the previous view before taking a new
 * one, so only the latest view opens hero selection. A null view only unregisters.
 */
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
  public sealed class DeckWidgetCreateViewController
  {
    [Inject]
    public ShowSelectHeroForNewDeckScreenSignal ShowSelectHeroForNewDeckScreenSignal {private get; set; }

    private DeckWidgetView View;

    private FactionType Faction;

    public void SetView(DeckWidgetView view, FactionType forFaction)
    {
      UnRegisterViewHandlers();
      View = view;
      Faction = forFaction;
      RegisterViewHandlers();
    }

    private void UnRegisterViewHandlers()
    {
      if (View == null)
      {
        return;
      }
      View.CreateDeckButton.TapSignal.RemoveListener(HandleCreateNewDeckTapped);
      // Both buttons share one handler; removal must mirror the two AddListener calls.
      View.SelectedDeckButton.TapSignal.RemoveListener(HandleCreateNewDeckTapped);
    }

    private void RegisterViewHandlers()
    {
      if (View == null)
      {
        return;
      }
      
      View.CreateDeckButton.TapSignal.AddListener(HandleCreateNewDeckTapped);
      View.SelectedDeckButton.TapSignal.AddListener(HandleCreateNewDeckTapped);
    }

    private void HandleCreateNewDeckTapped()
    {
      ShowSelectHeroForNewDeckScreenSignal.Dispatch(Faction);
    }
  }
}
