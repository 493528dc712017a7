/*
 * Fills a CardInspectionPanelView whenever its inspected card id changes. Text, stats, color,
 * rarity and owned count come directly from card data, while the card model is created
 * asynchronously and attached when it arrives. A change first cancels the pending request,
 * destroys the previous model and unloads its avatar asset, then starts a new load. Focus is
 * tracked by transitions: gaining focus plays the card's enter animation once per card and makes
 * the avatar audible, and losing it mutes the avatar and hides an open tooltip. CardResourcePath,
 * ActiveResourceLoadRequest, InFocus and PlayedEnterAnimation carry this state between callbacks.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using strange.extensions.mediation.impl;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.Utilities;
using strange.extensions.mediation.api;
using UnityEngine;
using BravoNor.Engine.Components;
using System.Text;
using BravoNor.Engine;
using BravoNor.Engine.Data;

namespace BravoNor.CardInspection
{
    public class CardInspectionPanelViewMediator : Mediator
    {
        /// <summary>
        /// Appended after each subtype, so the subtypes and the final type read as one
        /// space-separated line.
        /// </summary>
        private const string TYPE_SEPARATOR = " ";
        
        [Inject] public CardInspectionPanelView View { private get; set; }
        
        [Inject] public CardViewFactory CardViewFactory { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject] public PlayerInventoryHolder PlayerInventory { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }

        [Inject] public global::SoundManagerInterface SoundManager { private get; set; }
        
        [Inject] public KeywordAbilityInfoProvider KeywordAbilityInfoProvider { private get; set; }

        [Inject] public ResourceLoader ResourceLoader { private get; set; }
        [Inject] public ViewConfigurator ViewConfigurator { private get; set; }
        
        /// <summary>
        /// Avatar prefab path recorded when a card is attached; UnloadCardAssets releases it and
        /// resets it to null.
        /// </summary>
        private string CardResourcePath = null;
        /// <summary>
        /// Pending card creation. It is set to null once the card arrives and cancelled on card
        /// change and on removal.
        /// </summary>
        private ResourceLoadRequest ActiveResourceLoadRequest;
        private bool InFocus = false;
        /// <summary>
        /// Whether the current card has already played its enter animation; reset on each card
        /// change so every card plays it once.
        /// </summary>
        private bool PlayedEnterAnimation = false;

        public override void OnRegister()
        {
            View.InspectedCardChangedSignal.AddListener(HandleInspectedCardChanged);
            View.PanelFocusSetSignal.AddListener(HandleSetFocus);

            if (View.TappableTaggedTextView != null)
            {
                View.TappableTaggedTextView.TaggedTextView.OnNonLinkTapped.AddListener(HandleDescriptionNonLinkTapped);
                View.TappableTaggedTextView.Init();
            }

            // The owned-count badge appears only outside a game and outside pack opening; this is
            // decided once, at registration.
            View.SetCardCountActive(!ViewConfigurator.IsInGame() && !ViewConfigurator.IsOpeningPacks());
        }

        /// <summary>
        /// Teardown order: stop the pending load, mute the avatar while it still exists, then
        /// release the loaded avatar asset.
        /// </summary>
        public override void OnRemove()
        {
            CancelActiveResourceLoadRequest();
            SetAudioForAvatar(View.GetAttachedCardAvatar(), false);
            UnloadCardAssets();
        }

        private void CancelActiveResourceLoadRequest()
        {
            if (ActiveResourceLoadRequest != null)
            {
                ActiveResourceLoadRequest.Cancel();
            }
        }
        
        /// <summary>
        /// A tap on plain description text counts as a panel tap only when no tooltip is currently
        /// showing.
        /// </summary>
        private void HandleDescriptionNonLinkTapped()
        {
            if (View.TappableTaggedTextView != null && !View.TappableTaggedTextView.IsShowingTooltip())
            {
                View.OnTapped();
            }
        }

        /// <summary>
        /// Order matters. The pending request is cancelled before the old card is destroyed, and
        /// focus is forced off so that InFocus is false and the next focus call counts as a gain
        /// for the new card.
        /// </summary>
        private void HandleInspectedCardChanged(int newCardId)
        {
            CancelActiveResourceLoadRequest();
            DestroyAttachedCard();
            HandleSetFocus(false);
            PlayedEnterAnimation = false;
            
            if (View.TappableTaggedTextView != null)
            {
                View.TappableTaggedTextView.HideToolTip(true);
            }

            // Negative ids clear the panel: no data is filled in and the frame shows its
            // unrevealed state.
            if (newCardId >= 0)
            {
                SetViewValuesForCard(newCardId);
                // The spinner stays up until HandleCardCreated attaches the loaded model.
                View.SetAssetLoadingSpinnerVisibility(true);
                ActiveResourceLoadRequest = BeginCardResourceLoadRequest(newCardId);
                // Gives automation a per-card id; for example, card 42 yields
                // "CardInspectionPanel_42".
                View.gameObject.GetComponent<AutomationFindable>().AutomationId = "CardInspectionPanel_" + newCardId;
            }
            else
            {
                View.PlayFrameUnrevealedAnimation();
            }
        }

        /// <summary>
        /// Acts only on transitions; repeated calls with the same value just rewrite InFocus.
        /// </summary>
        private void HandleSetFocus(bool inFocus)
        {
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

        private void HandleFrameBecameFocused()
        {
            // If the card has not loaded yet, PlayEnterAnimation does nothing here.
            // HandleCardCreated then plays it on arrival, because InFocus is true by then.
            if (!PlayedEnterAnimation)
            {
                PlayEnterAnimation();
            }

            SetAudioForAvatar(View.GetAttachedCardAvatar(), true);
        }

        private void HandleFrameLostFocus()
        {
            // TappableTaggedTextView is optional, as in the other uses.
            if (View.TappableTaggedTextView != null && View.TappableTaggedTextView.IsShowingTooltip())
            {
                View.TappableTaggedTextView.HideToolTip(false);
            }

            SetAudioForAvatar(View.GetAttachedCardAvatar(), false);
        }

        /// <summary>
        /// Tolerates a null avatar or a null avatar object; sets the aux level to 1 when audible
        /// and 0 when muted.
        /// </summary>
        private void SetAudioForAvatar(ViewObject avatar, bool audible)
        {
            GameObject avatarGameObject = avatar?.GetGameObject();
            if (avatarGameObject != null)
            {
                SoundManager.SetAudioAux(avatarGameObject, audible ? 1 : 0, View.AudioAuxType);
            }
        }

        /// <summary>
        /// Fills every text and stat field synchronously from card data, independent of the
        /// asynchronous model load.
        /// </summary>
        private void SetViewValuesForCard(int cardId)
        {
            CardData cardData = CardDataProvider.GetCardData(cardId);
            
            SetViewDescriptionFieldsForCard(cardData);
            SetViewStatFieldsForCard(cardData);
            SetViewMetaDataFieldsForCard(cardData);
            SetViewCardQuantityForCard(cardData);
        
            if (View.TappableTaggedTextView != null)
            {
                View.TappableTaggedTextView.Configure(cardData.Faction, KeywordAbilityInfoProvider);
            }
        }

        private void SetViewDescriptionFieldsForCard(CardData cardData)
        {
            string cardPrefabName = cardData.PrefabName;
            string cardName = LocalizationMapper.TranslateString(CardTextConstants.GetName(cardPrefabName));
            string cardShortDescriptionLocalizationKey = CardTextConstants.GetShortDescription(cardPrefabName);
            string cardLongDescriptionLocalizationKey = CardTextConstants.GetLongDescription(cardPrefabName);
            string flavorTextLocalizationKey = CardTextConstants.GetFlavorText(cardPrefabName);
            // Missing flavor text yields an empty string rather than the raw key.
            string flavorText = LocalizationMapper.HasKey(flavorTextLocalizationKey) ? LocalizationMapper.TranslateString(flavorTextLocalizationKey) : string.Empty;
            string cardTypes = BuildSubtypesAndTypesString(cardData);

            View.SetText(cardName, cardShortDescriptionLocalizationKey, cardLongDescriptionLocalizationKey, flavorText, cardTypes);

            // The description block counts as present only when the long description key exists
            // and translates to non-empty text, even when the view shows the short description.
            bool hasDescription = LocalizationMapper.HasKey(cardLongDescriptionLocalizationKey) &&
                                  !string.IsNullOrEmpty(LocalizationMapper.TranslateString(cardLongDescriptionLocalizationKey));
            View.SetHasDescription(hasDescription);
        }

        /// <summary>
        /// For example, subtypes translating to A and B with type C give "A B C"; with no subtypes,
        /// the result is just "C".
        /// </summary>
        private string BuildSubtypesAndTypesString(CardData cardData)
        {
            StringBuilder typesStringBuilder = new StringBuilder();
            BuildSubtypesString(cardData, typesStringBuilder);
            BuildTypesString(cardData, typesStringBuilder);

            return typesStringBuilder.ToString();
        }

        private void BuildSubtypesString(CardData cardData, StringBuilder outputStringBuilder)
        {
            for (int i = 0; i < cardData.SubTypes.Count; i++)
            {
                string subTypeLocalizationKey = CardTextConstants.GetSubtypeString(cardData.SubTypes[i]);
                string subTypeText = LocalizationMapper.TranslateString(subTypeLocalizationKey);
                
                outputStringBuilder.Append(subTypeText);
                outputStringBuilder.Append(TYPE_SEPARATOR);
            }
        }

        private void BuildTypesString(CardData cardData, StringBuilder outputStringBuilder)
        {
            string cardtypeLocalizationKey = CardTextConstants.GetTypeLocKey(cardData);
            outputStringBuilder.Append(LocalizationMapper.TranslateString(cardtypeLocalizationKey));
        }

        private void SetViewStatFieldsForCard(CardData cardData)
        {
            SetViewSunCostFieldsForCard(cardData);
            SetViewHealthAndAttackFieldsForCard(cardData);
        }

        private void SetViewSunCostFieldsForCard(CardData cardData)
        {
            View.SetAndShowSunCost(cardData.Faction, cardData.DisplaySunCost);
        }
        
        /// <summary>
        /// Non-fighters hide both stat badges.
        /// </summary>
        private void SetViewHealthAndAttackFieldsForCard(CardData cardData)
        {
            if (cardData.IsFighter)
            {
                View.SetAndShowFighterStats(cardData.DisplayAttack, cardData.DisplayHealth);
            }
            else
            {
                View.HideFighterStats();
            }
        }

        private void SetViewMetaDataFieldsForCard(CardData cardData)
        {
            View.SetCardColor(cardData.Color);
            
            RarityValue rarityValue = (RarityValue)cardData.Rarity;
            // A set-and-rarity key on the card takes precedence. Otherwise the key comes from the
            // rarity value, and a rarity outside R1 to R4 yields an empty key.
            string rarityLocalizationKey = !string.IsNullOrEmpty(cardData.SetAndRarityKey) ? cardData.SetAndRarityKey : GetLocalizationKeyForRarity(rarityValue);
            string rarityLabel = LocalizationMapper.TranslateString(rarityLocalizationKey);
            View.SetRarity(rarityValue, rarityLabel);
        }

        private string GetLocalizationKeyForRarity(RarityValue rarity)
        {
            switch (rarity)
            {
                case RarityValue.R1:
                    return "RARITY_R1";
                case RarityValue.R2:
                    return "RARITY_R2";
                case RarityValue.R3:
                    return "RARITY_R3";
                case RarityValue.R4:
                    return "RARITY_R4";
                default:
                    return string.Empty;
            }
        }

        private void SetViewCardQuantityForCard(CardData cardData)
        {
            // Power cards hide the count badge and skip the inventory lookup.
            if (cardData.IsPower || cardData.IsPrimaryPower)
            {
                View.SetCardCountActive(false);
                return;
            }

            PlayerInventory inventory = PlayerInventory.GetLocalPlayerInventory();
            // A card missing from the inventory leaves displayAmt at 0, so the label reads "x0".
            // Only the label is updated here; badge visibility is set by OnRegister and by the
            // power-card branch above.
            inventory.Cards.TryGetValue(cardData.Id, out int displayAmt);
            View.SetCardCount(displayAmt);
        }

        /// <summary>
        /// Acts only when a model is attached: it unloads the avatar asset, destroys the object and
        /// clears the view's references.
        /// </summary>
        private void DestroyAttachedCard()
        {
            CardView previousCard = View.GetAttachedCard();
            if (previousCard != null)
            {
                UnloadCardAssets();
                Destroy(previousCard.GetGameObject());
                View.ClearAttachedCard();
            }
        }

        /// <summary>
        /// Repeatable: the path is cleared, so a second call unloads nothing.
        /// </summary>
        private void UnloadCardAssets()
        {
            if (!string.IsNullOrEmpty(CardResourcePath))
            {
                ResourceLoader.UnloadAsset(CardResourcePath);
            }
            CardResourcePath = null;
        }

        /// <summary>
        /// Requests avatar and frame. The callback captures newCardId, so HandleCardCreated reads
        /// data for the card that was requested.
        /// </summary>
        private ResourceLoadRequest BeginCardResourceLoadRequest(int newCardId)
        {
            CardViewConfiguration config = new CardViewConfiguration
            {
                Avatar = true,
                Frame = true
            };
            
            ResourceLoadRequest request = CardViewFactory.CreateCardAsync(
                newCardId, 
                config, 
                cardView => { HandleCardCreated(newCardId, cardView); });

            return request;
        }

        private void HandleCardCreated(int cardId, CardView cardView)
        {
            // The request has completed, so there is nothing left to cancel.
            ActiveResourceLoadRequest = null;
            
            CardData cardData = CardDataProvider.GetCardData(cardId);
            View.AttachCard(cardView, cardData.IsFighter);
            View.SetAssetLoadingSpinnerVisibility(false);

            // Recorded so this asset path can be unloaded on card change or removal.
            CardResourcePath = View.GetAttachedCardAvatar().GetPrefabPath();
            
            // Audio follows the current focus, so a card that loads while the panel is unfocused
            // stays muted.
            SetAudioForAvatar(View.GetAttachedCardAvatar(), InFocus);

            // Plays the enter animation on arrival when the panel is focused or set to play
            // immediately, but never twice for the same card.
            if (InFocus || View.PlayEnterAnimationImmediately)
            {
                if (!PlayedEnterAnimation)
                {
                    PlayEnterAnimation();
                }
            }
        }

        /// <summary>
        /// Marks the animation as played only when a model is attached, so focusing before the load
        /// finishes does not use up the single play.
        /// </summary>
        private void PlayEnterAnimation()
        {
            if (View.GetAttachedCard() != null)
            {
                View.GetAttachedCard().ShowForInspection();
                PlayedEnterAnimation = true;
            }
        }
    }
}
