/*
 * Test driver for DeckHeaderPanelView that shows example heroes and maps public methods to panel
 * actions. Awake shows the first example and wires two signals: tapping an icon configures and
 * animates to the selected panel, and tapping the selected hero animates back to selection. Each
 * example is matched by hero id to the panel's own config to pick which faction's icons to show.
 */
#region using

using System;
using System.Collections.Generic;

#endregion

namespace BravoNor.UI
{
    public class DeckHeaderTestController : UnityEngine.MonoBehaviour
    {
        public List<DeckHeaderTestHeroConfig> ExampleHeroConfigs = new List<DeckHeaderTestHeroConfig>();

        public DeckHeaderPanelView TestPanel;

        private int CurrentHeroConfigIndex;

        public void Awake()
        {
            // ExampleHeroConfigs needs at least one entry, or indexing it throws.
            CurrentHeroConfigIndex = 0;
            ShowHeroConfig(ExampleHeroConfigs[CurrentHeroConfigIndex]);

            TestPanel.HeroSelectionPanel.OnHeroIconTapped.AddListener(HandleHeroIconTapped);
            TestPanel.HeroSelectedPanel.OnHeroTapped.AddListener(TestPanel.AnimateToHeroSelectionPanel);
        }

        private void HandleHeroIconTapped(string heroId)
        {
            // Find returns null for an id with no example, and reading HeroId would then throw.
            DeckHeaderTestHeroConfig config = ExampleHeroConfigs.Find(arg => arg.HeroId == heroId);
            TestPanel.ConfigureHeroSelectedPanelFor(config.HeroId, config.SuperpowerCardFace);
            TestPanel.AnimateToHeroSelectedPanel();
        }

        public void CycleHeroConfig()
        {
            // Wraps around. For example, with 3 examples the index goes 2 → 3 → 0.
            CurrentHeroConfigIndex++;

            if (CurrentHeroConfigIndex >= ExampleHeroConfigs.Count)
            {
                CurrentHeroConfigIndex = 0;
            }

            ShowHeroConfig(ExampleHeroConfigs[CurrentHeroConfigIndex]);
        }

        public void ConfigureViewForPlants()
        {
            TestPanel.ConfigureHeroSelectionPanelForFaction(Engine.FactionType.Plants);
        }

        public void ConfigureViewForZombies()
        {
            TestPanel.ConfigureHeroSelectionPanelForFaction(Engine.FactionType.Zombies);
        }

        public void SetHeroIconsEnabled(bool immediate)
        {
            SetAllHeroIcons(DeckHeaderHeroSelectionPanelView.HeroIconState.Enabled, immediate);
        }

        public void SetHeroIconsDisabled(bool immediate)
        {
            SetAllHeroIcons(DeckHeaderHeroSelectionPanelView.HeroIconState.Disabled, immediate);
        }

        public void SetHeroIconsLocked(bool immediate)
        {
            SetAllHeroIcons(DeckHeaderHeroSelectionPanelView.HeroIconState.Locked, immediate);
        }

        private void SetAllHeroIcons(DeckHeaderHeroSelectionPanelView.HeroIconState iconState, bool immediate)
        {
            // Walks the panel's configs of both factions. SetIconState ignores heroes whose icons
            // are not spawned.
            for (int i = 0; i < TestPanel.HeroConfigs.Count; ++i)
            {
                DeckHeaderHeroConfig config = TestPanel.HeroConfigs[i];
                TestPanel.HeroSelectionPanel.SetIconState(config.HeroId, iconState, immediate);
            }
        }

        private void ShowHeroConfig(DeckHeaderTestHeroConfig heroConfig)
        {
            TestPanel.ConfigureHeroSelectedPanelFor(heroConfig.HeroId, heroConfig.SuperpowerCardFace);

            // Looks up by the current index rather than the argument. Both callers pass the
            // current example, so they match. An id missing from the panel's configs yields null
            // and the faction check throws.
            DeckHeaderHeroConfig panelConfigForHero = TestPanel.HeroConfigs.Find(
                arg => arg.HeroId == ExampleHeroConfigs[CurrentHeroConfigIndex].HeroId);
            // Any faction other than Plants shows the Zombies icon set.
            if (panelConfigForHero.FactionType == Engine.FactionType.Plants)
            {
                ConfigureViewForPlants();
            }
            else
            {
                ConfigureViewForZombies();
            }
        }
    }
}
