/*
 * Fills a CollectionScreenView with random cards, without any injected services, so the panel
 * layout can be tried in a scene. Awake builds a frame pool from the prefab and the holder object,
 * hands it to the panel manager, listens for faction taps, and shows Plants first. Each faction
 * switch clears the panel, then draws 50 random owned and 50 random unowned card configs. Only
 * configs whose color maps to the chosen faction are kept, so the number of cards shown varies
 * from run to run.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.UI;
using UnityEngine;
using Random = System.Random;

namespace BravoNor.CollectionScreen
{

    public class CollectionScreenTestController : MonoBehaviour
    {
        public CollectionScreenView CollectionView;
        public GameObject CardPrefab;
        public GameObject UnusedCardViewHolder;

        public List<Sprite> CardFaces;

        /// <summary>
        /// This is System.Random, chosen through the alias above rather than UnityEngine.Random.
        /// </summary>
        private readonly Random Rando = new Random();
        private CollectionCardFrameViewPool CardPool;

        public void Awake()
        {
            CardPool = new CollectionCardFrameViewPool(new SimpleUnityGameObjectInstantiator(), CardPrefab.gameObject, UnusedCardViewHolder);

            CollectionView.CardScreenPanelManager.SetupView(CardPool);
            CollectionView.OnFactionSelectButtonTapped.AddListener(HandleFactionSelected);

            HandleFactionSelected(FactionType.Plants);
        }

        private void FillWithCards(FactionType faction)
        {
            // Create Owned
            for (int i = 0; i < 50; i++)
            {
                var config = CreateRandomCardConfig(false);
                if (config.Faction != faction)
                {
                    continue;
                }

                var sortOrder = CardColorUtils.GetSortingOrder(config.Color);
                CollectionView.CardScreenPanelManager.AddCardToLocation(0, config, CardLocation.Owned, sortOrder);
            }

            // Create Unowned
            for (int i = 0; i < 50; i++)
            {
                var config = CreateRandomCardConfig(true);
                if (config.Faction != faction)
                {
                    continue;
                }

                var sortOrder = CardColorUtils.GetSortingOrder(config.Color);
                CollectionView.CardScreenPanelManager.AddCardToLocation(0, config, CardLocation.Unowned, sortOrder);
            }
        }

        private void HandleFactionSelected(FactionType faction)
        {
            CollectionView.CardScreenPanelManager.ClearAllCardViews();
            CollectionView.CardScreenPanelManager.SetFaction(faction);
            FillWithCards(faction);
        }

        private void HandleCardTapped(int cardId)
        {
        }

        private CollectionCardFrameViewConfiguration CreateRandomCardConfig(bool isUnOwned)
        {
            var isFighter = Rando.NextDouble() < 0.5;

            var colorValues = Enum.GetValues(typeof (CardColor));
            // Picks any declared CardColor value, since Next(n) returns 0 to n-1.
            var color = (CardColor)colorValues.GetValue(Rando.Next(colorValues.Length));
            // The faction is derived from the color, and it is what the faction filter in
            // FillWithCards tests.
            var faction = CardColorUtils.GetFactionForColor(color);

            // The upper bounds of Next are exclusive, so attack and cost fall in 0 to 9, health in
            // 1 to 9, and count in 1 to 3. Attack and health show only on fighters, and unowned
            // cards are drawn disabled with no count.
            return new CollectionCardFrameViewConfiguration
            {
                IsFighter = isFighter,
                AttackAmount = Rando.Next(0, 10),
                HealthAmount = Rando.Next(1, 10),
                Color = color,
                CostAmount = Rando.Next(0, 10),
                Faction = faction,
                ShowAttack = isFighter,
                ShowHealth = isFighter,
                ShowCost = true,
                CardFace = CardFaces[Rando.Next(CardFaces.Count)],
                Disabled = isUnOwned,
                ShowCount = !isUnOwned,
                CountAmount = Rando.Next(1, 4),
                ButtonTypes = new[] { CollectionCardButtonUnderlayView.ButtonStyleType.Add },
            };
        }
    }
}
