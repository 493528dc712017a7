/*
 * Strange mediator that drives a HeroInspectionPanelView. When the view reports a new hero id, it
 * fills in the localized name and colors, shows the spinner and asks HeroViewFromGuidFactory for
 * the avatar asynchronously, then attaches the created avatar and hides the spinner. It keeps the
 * asset id of the loaded hero and the pending load request, so a later hero change or removal can
 * cancel the load, destroy the old avatar and unload its asset. Focus changes from the view mute
 * or unmute the attached avatar through the sound manager's aux setting. Tapped color links are
 * turned back into CardColor values and dispatched so their description is shown.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.HeroSelect;
using System;
using BravoNor.Common;
using BravoNor.Engine.Components;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public class HeroInspectionPanelViewMediator : Mediator
    {
        [Inject] public HeroInspectionPanelView View { private get; set; }
        [Inject] public HeroDataService HeroDataService { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject] public HeroViewFromGuidFactory HeroViewFromGuidFactory { private get; set; }
        [Inject] public SoundManagerInterface SoundManager { private get; set; }
        [Inject] public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { private get; set; }
        [Inject] public ResourceLoader ResourceLoader { private get; set; }

        /// <summary>
        /// Asset id of the hero that is currently loading or shown; UnloadAttachedHero releases it
        /// and resets it to null.
        /// </summary>
        private string HeroAssetId;
        /// <summary>
        /// Holds the request from BeginHeroResourceLoadRequest; HandleHeroCreated sets it back to
        /// null when the avatar arrives.
        /// </summary>
        private ResourceLoadRequest ActiveResourceLoadRequest;

        /// <summary>
        /// Last focus state. HandleSetFocus uses it to react only to changes, and newly created
        /// avatars use it to get the right audio.
        /// </summary>
        private bool InFocus;

        public override void OnRegister()
        {
            View.InspectedHeroChangedSignal.AddListener(HandleInspectedHeroChanged);
            View.TappedSignal.AddListener(HandleTapped);
            View.PanelFocusSetSignal.AddListener(HandleSetFocus);
            View.ColorTappedSignal.AddListener(ShowColorDescription);
        }

        public override void OnRemove()
        {
            View.InspectedHeroChangedSignal.RemoveListener(HandleInspectedHeroChanged);
            View.TappedSignal.RemoveListener(HandleTapped);
            View.PanelFocusSetSignal.RemoveListener(HandleSetFocus);
            View.ColorTappedSignal.RemoveListener(ShowColorDescription);
            // When the mediator goes away, the pending load is cancelled and the hero asset
            // unloaded; the attached GameObject itself is not destroyed here.
            CancelActiveResourceLoadRequest();
            UnloadAttachedHero();
        }

        private void HandleSetFocus(bool inFocus)
        {
            // Only a false-to-true or true-to-false change acts. For example, two calls with true
            // in a row change the audio once.
            if (inFocus && !InFocus)
            {
                HandleFrameBecameFocused();
            }
            else if (!inFocus && InFocus)
            {
                HandleFrameLostFocus();
            }
            InFocus = inFocus;
        }

        private void HandleFrameLostFocus()
        {
            SetAudioForAvatar(View.GetAttachedHero(), false);
        }

        private void HandleFrameBecameFocused()
        {
            SetAudioForAvatar(View.GetAttachedHero(), true);
        }

        private void SetAudioForAvatar(ViewObject obj, bool audible)
        {
            GameObject heroObject = (null != obj) ? obj.GetGameObject() : null;
            if (null != heroObject)
            {
                // 1 makes the avatar audible and 0 silences it, on the aux type set on the view.
                SoundManager.SetAudioAux(heroObject, audible ? 1 : 0, View.AudioAuxType);
            }
        }

        private void HandleTapped()
        {
        }

        private void CancelActiveResourceLoadRequest()
        {
            if (ActiveResourceLoadRequest != null)
            {
                ActiveResourceLoadRequest.Cancel();
            }
        }

        private void HandleInspectedHeroChanged(string newHeroId)
        {
            // Order matters. The old request is cancelled and the old avatar destroyed while
            // HeroAssetId still names the old asset, so UnloadAttachedHero releases that asset
            // before the new id overwrites it.
            CancelActiveResourceLoadRequest();
            DestroyAttachedHero();
            HeroAssetId = HeroDataService.GetHero(newHeroId).AssetId;
            SetViewValuesForHero(newHeroId);
            View.SetAssetLoadingSpinnerVisibility(true);
            ActiveResourceLoadRequest = BeginHeroResourceLoadRequest();
            // Tags the panel for automation lookup; for example, hero id abc gives
            // HeroInspectionPanel_abc.
            View.gameObject.GetComponent<AutomationFindable>().AutomationId = "HeroInspectionPanel_" + newHeroId;
        }

        private ResourceLoadRequest BeginHeroResourceLoadRequest()
        {
            return HeroViewFromGuidFactory.CreateAvatarAsync(HeroAssetId, HandleHeroCreated, null);
        }

        private void HandleHeroCreated(HeroAvatarView view)
        {
            // Cleared first so that a later CancelActiveResourceLoadRequest does not cancel a
            // request that has already finished.
            ActiveResourceLoadRequest = null;
            view.PlaySelectScreenAnimation();
            View.AttachHero(view);
            // Applies the current focus at once, since focus may have changed while the avatar was
            // loading.
            SetAudioForAvatar(View.GetAttachedHero(), InFocus);
            View.SetAssetLoadingSpinnerVisibility(false);
        }

        private void DestroyAttachedHero()
        {
            var attachedHero = View.GetAttachedHero();
            if (attachedHero != null)
            {
                // Destroys the object, then clears the view's reference, then unloads the asset,
                // so the view is left pointing at no destroyed object.
                UnityEngine.Object.Destroy(attachedHero.GetGameObject());
                View.ClearAttachedHero();
                UnloadAttachedHero();
            }
        }

        private void UnloadAttachedHero()
        {
            if (!string.IsNullOrEmpty(HeroAssetId))
            {
                ResourceLoader.UnloadAsset(HeroAssetId);
            }
            HeroAssetId = null;
        }

        private void SetViewValuesForHero(string heroId)
        {
            var heroName = LocalizationMapper.TranslateString(HeroTextConstants.GetNameLocKey(heroId));
            View.SetText(heroName);

            HeroConfig heroConfig = HeroDataService.GetHero(heroId);
            List<CardColor> heroColors = GetIndividualColorsFromCombined(heroConfig.Colors);
            // A hero with no matching color bits leaves the color views as they were. A single
            // color is passed as both the first and the second.
            if (heroColors.Count > 0)
            {
                View.SetHeroColors(heroColors[0], heroColors.Count > 1 ? heroColors[1] : heroColors[0], LocalizationMapper);
            }
        }

        private List<CardColor> GetIndividualColorsFromCombined(CardColor combinedColor)
        {
            var colorList = new List<CardColor>();
            // Enum.GetValues lists members in ascending unsigned value, and every member that
            // shares at least one bit with the combined value is added. For example, members 1, 2
            // and 4 with a combined value of 5 give [1, 4]; a zero-valued member never matches.
            foreach (int colorEnumValue in Enum.GetValues(typeof(CardColor)))
            {
                if (((int)combinedColor & colorEnumValue) != 0)
                {
                    colorList.Add((CardColor) colorEnumValue);
                }
            }
            return colorList;
        }

        private void ShowColorDescription(string color)
        {
            // The string is the link id written by the view, which is a CardColor name; Enum.Parse
            // throws if it is not one.
            var cardColor = (CardColor)Enum.Parse(typeof(CardColor), color);
            ShowCardColorDescriptionSignal.Dispatch(cardColor);
        }
    }
}
