/*
 * Plays one hero introduction narrative per hero id, in order, then dispatches OnCompleteSignal.
 * Each narrative is overlaid from a prefab path built from the hero id. On completion the overlay
 * is popped, the prefab list and listener are cleared, and the next id is shown. The remote
 * property is checked before each narrative, so turning it off ends the sequence early.
 */
using System.Collections.Generic;

using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.HeroReward
{
    public class HeroPurchasedNarrativeScreenManager
    {
        public Signal OnCompleteSignal = new Signal();

        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public NarrativeLoadableScreen Screen { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }

        private readonly List<string> Heroes = new List<string>();

        public void ShowNarratives(List<string> allHeroes)
        {
            // Copies the ids into this queue, so later changes to the caller's list do not alter
            // it.
            Heroes.Clear();
            Heroes.AddRange(allHeroes);

            ShowNextNarrative();
        }

        private void ShowNextNarrative()
        {
            // An empty list completes at once without showing any screen.
            if(Heroes.Count == 0 || NarrativesDisabled())
            {
                OnCompleteSignal.Dispatch();
            }
            else
            {
                string heroId = Heroes[0];

                Screen.OnNarrativeComplete.AddListener(HandleScreenExited);

                Screen.PrefabPaths.Add($"Prefabs/UI/HeroNarratives/{heroId}");
                Screen.EnableTouchScript = true;

                ScreenLoader.OverlayScreenBlocking(Screen);
            }
        }

        private void HandleScreenExited()
        {
            ScreenLoader.PopScreen();
            // Clearing the paths keeps this hero's prefab from loading again alongside the next
            // one.
            Screen.PrefabPaths.Clear();
            Screen.OnNarrativeComplete.RemoveListener(HandleScreenExited);
            
            Heroes.RemoveAt(0);
            
            ShowNextNarrative();
        }

        private bool NarrativesDisabled() => GatsClient.GetBooleanProperty("TurnOffNarratives_HeroIntro");
    }
}
