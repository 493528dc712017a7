/*
 * The signal carries a faction. The command sets up the injected selector screen with that
 * faction, the content prefab and a name, and then opens it as an overlay.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
  public class ShowDeckSelectorScreenSignal : Signal<FactionType>
  {
  }

  public class ShowDeckSelectorScreenCommand : HeroesCommand
  {
    [Inject]
    public FactionType FactionType { private get; set; }

    [Inject]
    public ScreenLoader ScreenLoader { private get; set; }

    [Inject]
    public DeckSelectorLoadableScreen Screen { private get; set; }

    public override void Execute()
    {
      Screen.FactionType = FactionType;
      Screen.PrefabPaths.Add("Prefabs/UI/cmp_deckSelectorContent");
      Screen.Name = "DeckSelectorScreen";

      // Replaces the whole ScreenConfig with a darker fade and the hidden HUD config, whereas the
      // deck editor command edits fields of its existing config.
      Screen.ScreenConfig = new ScreenConfig
      {
        UseFade = true,
        FadeAlpha = ScreenConfig.DarkerFadeAlpha,
        HudConfig = TopHudConfig.HiddenConfig
      };
      ScreenLoader.OverlayScreenAsync(Screen);
    }
  }
}
