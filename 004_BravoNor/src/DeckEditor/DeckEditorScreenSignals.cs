/*
 * Carries a card screen config and an overlay flag to a command that fills in the injected deck
 * editor screen and hands it to the screen loader. The screen gets its name, config, editor
 * prefab, a hidden-style HUD with the chat icon shown, and the deck editor presence key.
 */
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.signal.impl;
using BravoNor.UI;
using BravoNor.Social;

namespace BravoNor.DeckEditor
{
  public class ShowDeckEditorSignal : Signal<CardScreenConfig, bool>
  {
  }

  public class ShowDeckEditorCommand : HeroesCommand
  {
    [Inject]
    public CardScreenConfig CardScreenConfig { private get; set; }

    [Inject]
    public bool ShowAsOverlay { private get; set; }

    [Inject]
    public ScreenLoader ScreenLoader { private get; set; }

    [Inject]
    public DeckEditorLoadableScreen Screen { private get; set; }

    public override void Execute()
    {
      Screen.Name = "DeckEditor";
      Screen.CardScreenConfig = CardScreenConfig;
      Screen.PrefabPaths.Add("Prefabs/UI/DeckEditorScreen");
      Screen.ScreenConfig.HudConfig = TopHudConfig.CloneHudConfig(TopHudConfig.HiddenConfig);
      Screen.ScreenConfig.HudConfig.ShowChatIcon = true;
      Screen.ScreenConfig.Presence = HeroesPresenceKey.DeckEditor;

      // ShowDeckEditorForPlayerDeckCommand dispatches true, so editing a player deck takes the
      // replace-and-maintain path; false clears every screen first.
      if (ShowAsOverlay)
      {
        ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
      }
      else
      {
        ScreenLoader.PopAllAndShow(Screen);
      }
    }
  }
}
