/*
 * Builds the overlay that explains one card color. The color comes from View.CardColor. The
 * mediator collects every hero whose colors include that color and gives the view one icon image
 * per hero. It then sets a localized description and asks the view to refresh.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.HeroSelect
{
    public class CardColorDescriptionScreenViewMediator : Mediator
    {
        [Inject]
        public CardColorDescriptionScreenView View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        public override void OnRegister()
        {
            View.DismissSignal.AddListener(OnDismiss);

            SetupHeroColorImages();

            // DescriptionLabels is indexed by the integer value of the CardColor enum, so its
            // entries must follow the enum's order.
            string descriptionTextRef = LocalizationMapper.TranslateString(View.DescriptionLabels[(int)View.CardColor]);
            
            View.SetDescription(descriptionTextRef);

            View.UpdateView();
        }

        public override void OnRemove()
        {
            View.DismissSignal.RemoveListener(OnDismiss);
        }

        /// <summary>
        /// Scans every known hero, so the cost grows with the total hero count. The icon order
        /// follows GetAllHeroIds.
        /// </summary>
        private void SetupHeroColorImages()
        {
            // Get all the heroes with the "View.CardColor".
            List<string> allHeroIds = HeroDataService.GetAllHeroIds();
            List<string> heroIdsWithColor = new List<string>();

            foreach (string heroId in allHeroIds)
            {
                HeroConfig heroConfig = HeroDataService.GetHero(heroId);
                List<CardColor> cardColors = CardColorUtils.GetColors(heroConfig.Colors);

                if (cardColors.Contains(View.CardColor)) 
                {
                    heroIdsWithColor.Add(heroId);
                }
            }

            // Make views for these heroes.
            Image[] heroImages = new Image[heroIdsWithColor.Count];

            for (int i = 0; i < heroIdsWithColor.Count; i++)
            {
                string heroId = heroIdsWithColor[i];
                // Clones the view's template once per matching hero. Where the clones are placed
                // is left to SetHeroIcons.
                Image newImage = Object.Instantiate(View.IconTemplate);
                newImage.sprite = HeroResourceLoader.LoadSmallIconSpriteForHero(ResourceLoader, heroId);

                heroImages[i] = newImage;
            }
            
            // Pass them to the view.
            View.SetHeroIcons(heroImages);
        }

        private void OnDismiss() 
        {
            // This name must match the Name that ShowCardColorDescriptionCommand gives the screen.
            ScreenLoader.PopScreenByName("CardColorDescriptionScreen");
        }
    }
}
