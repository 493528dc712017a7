/*
 * Displays one inspected card. SetInspectedCard announces a new id through
 * InspectedCardChangedSignal, and a listener fills in the text, stats, colors, rarity and count
 * through the setters here. The loaded card model is handed over later through AttachCard. Most
 * optional references are null-checked, so a prefab may leave those pieces out. Frame animations
 * are Animator triggers, and leaving the hide state raises HiddenSignal. Focus changes and taps
 * are passed on as signals.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using BravoNor.Engine.Components;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.CardInspection
{
    public class CardInspectionPanelView : View, RewardInspectionView
    {
        /// <summary>
        /// Cached once: every CardColor member, in the order Enum.GetValues returns them (ascending
        /// by value). GetIndividualColorsFromCombined scans this to split a combined flag value.
        /// </summary>
        private static readonly CardColor[] AllCardColors = (CardColor[]) System.Enum.GetValues(typeof(CardColor));
        
        /// <summary>
        /// Parent anchors for the attached card model; AttachCard uses the fighter anchor for
        /// fighter cards and the other anchor otherwise.
        /// </summary>
        public Transform CardPreviewPositionFighter;
        public Transform CardPreviewPositionNonFighter;
        public AssetLoadingSpinnerView AssetLoadingSpinnerView;

        public Animator FrameAnimator;
        
        /// <summary>
        /// SetHasDescription moves the name label between these two anchors, so the name can sit
        /// elsewhere when the description block is hidden.
        /// </summary>
        public GameObject CardNamePositionDefault;
        public GameObject CardNamePositionNoDescription;
        public TextMeshProUGUI CardNameLabelUI;
        /// <summary>
        /// Chooses whether SetText feeds the short or the long description key into the tagged text
        /// view.
        /// </summary>
        public CardDescriptionType DescriptionType;
        
        public TaggedTextWithTappableLinkView TappableTaggedTextView;

        public TextMeshProUGUI CardFlavorTextLabelUI;
        
        public CardInspectionSunCostView SunCostView;
        public CardInspectionColorView LeftCardColorSpriteView;
        public CardInspectionColorView RightCardColorSpriteView;
        public CardInspectionStatView HealthView;
        public CardInspectionStatView AttackView;
        public CardInspectionRarityView RarityView;

        public GameObject CardDescriptionHolder;

        public TextMeshProUGUI CardSubtypesLabelUI;

        public GameObject CardCountView;
        public TextMeshProUGUI CardCountLabel;

        public CardColorButtonView ColorButtonLeft;
        public CardColorButtonView ColorButtonRight;

        /// <summary>
        /// Uniform local scale given to the attached card model under its anchor; for example, 0.5
        /// halves it.
        /// </summary>
        public float AttachedCardScale;

        /// <summary>
        /// Views tinted with the first and second individual colors; for a single-color card, both
        /// lists get the same color.
        /// </summary>
        public List<CardInspectionColorView> FirstCardColorViews = new List<CardInspectionColorView>();
        public List<CardInspectionColorView> SecondCardColorViews = new List<CardInspectionColorView>();
        public GameObject NewMarkerPrefab;
        public GameObject CardPositionRoot;
        /// <summary>
        /// When true, the mediator plays the card's enter animation as soon as the model loads,
        /// even if the panel is not focused.
        /// </summary>
        public bool PlayEnterAnimationImmediately;
        /// <summary>
        /// Aux channel type passed to the sound manager when the attached avatar is made audible or
        /// muted.
        /// </summary>
        public SoundManager.AudioAuxType AudioAuxType;

        /// <summary>
        /// Format string for the subtype line, with {0} receiving the built types text; it is used
        /// only when that text is non-empty.
        /// </summary>
        public string SubTypeFormatString;
        
        /// <summary>
        /// Set by AttachCard and cleared by ClearAttachedCard. The mediator reads these to destroy
        /// the card, toggle avatar audio and find the asset path to unload.
        /// </summary>
        private CardView AttachedCard;
        private CardAvatarView AttachedCardAvatar;

        public enum CardDescriptionType
        {
            Short,
            Long
        }

        /// <summary>
        /// Animator state whose exit is hooked in Awake to raise HiddenSignal; the listener matches
        /// on its Id.
        /// </summary>
        public static AnimationParameter HideState = new AnimationParameter {Name = "CardInspectionFrame_Hide"};

        /// <summary>
        /// -1 means no card; the mediator treats any negative id as empty and plays the unrevealed
        /// frame animation.
        /// </summary>
        public int InspectedCardId = -1;
        public Signal<int> InspectedCardChangedSignal = new Signal<int>();

        public Signal<bool> PanelFocusSetSignal = new Signal<bool>();
        public Signal TappedSignal = new Signal();
        public Signal<GameObject> AttachedCardChangedSignal = new Signal<GameObject>();
        /// <summary>
        /// Raised when the frame leaves the hide state, so listeners can react once the hide
        /// animation has finished.
        /// </summary>
        public Signal HiddenSignal = new Signal();

        /// <summary>
        /// Hooks the hide-state exit only if a StateMachineBehaviourListener sits on the same
        /// object; without one, this view never raises HiddenSignal.
        /// </summary>
        protected override void Awake()
        {
            StateMachineBehaviourListener stateMachineBehaviourListener = GetComponent<StateMachineBehaviourListener>();
            if (stateMachineBehaviourListener != null)
            {
                stateMachineBehaviourListener.RegisterExitAction(HideState.Id, OnNewHandler);
            }
        }

        /// <summary>
        /// Editor context-menu helper: inspects the hard-coded card id 10 and fires the reveal
        /// trigger directly.
        /// </summary>
        [ContextMenu("Inspect Peashooter")]
        public void InspectPeashooter()
        {
            SetInspectedCard(10);
            FrameAnimator.SetTrigger("RevealTrigger");
        }

        /// <summary>
        /// Dispatches only on an actual change, so setting the current id again does not reload. To
        /// refresh the same card, set -1 first, then the id.
        /// </summary>
        public void SetInspectedCard(int newInspectedCard)
        {
            if (newInspectedCard != InspectedCardId)
            {
                InspectedCardId = newInspectedCard;
                InspectedCardChangedSignal.Dispatch(newInspectedCard);
            }
        }

        /// <summary>
        /// Stores the card and its avatar, then reparents the model under the chosen anchor.
        /// worldPositionStays false keeps its local transform, including the scale set just before,
        /// relative to that anchor.
        /// </summary>
        public void AttachCard(CardView card, bool isFighter)
        {
            AttachedCard = card;
            AttachedCardAvatar = card.GetAvatar();
            
            GameObject cardGameObject = AttachedCard.GetGameObject();
            cardGameObject.transform.localScale = Vector3.one * AttachedCardScale;
            cardGameObject.transform.SetParent(isFighter ? CardPreviewPositionFighter : CardPreviewPositionNonFighter, worldPositionStays: false);
            if (CardPositionRoot != null)
            {
                UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(CardPositionRoot, CardPositionRoot);
            }

            // Listeners receive the card's GameObject only after it has been scaled and parented.
            AttachedCardChangedSignal.Dispatch(cardGameObject);
        }
        
        public void SetFocusedPanel(bool inFocus)
        {
            PanelFocusSetSignal.Dispatch(inFocus);
        }

        /// <summary>
        /// Drops references only; destroying the card object is left to the caller, as the mediator
        /// does just before calling this.
        /// </summary>
        public void ClearAttachedCard()
        {
            AttachedCard = null;
            AttachedCardAvatar = null;
        }

        public CardView GetAttachedCard()
        {
            return AttachedCard;
        }

        public CardAvatarView GetAttachedCardAvatar()
        {
            return AttachedCardAvatar;
        }

        public void OnTapped()
        {
            TappedSignal.Dispatch();
        }

        /// <summary>
        /// Each target is optional and skipped when unassigned; only the description key chosen by
        /// DescriptionType is used.
        /// </summary>
        public void SetText(string cardName, string cardShortDescriptionLocalizationKey, string cardLongDescriptionLocalizationKey, string flavorText, string cardTypes)
        {
            if (CardNameLabelUI != null)
            {
                CardNameLabelUI.text = cardName;
            }
            if (TappableTaggedTextView != null)
            {
                switch (DescriptionType)
                {
                    case CardDescriptionType.Short:
                        TappableTaggedTextView.TaggedTextView.SetTextFromLocalizationKey(cardShortDescriptionLocalizationKey);
                        break;
                    case CardDescriptionType.Long:
                        TappableTaggedTextView.TaggedTextView.SetTextFromLocalizationKey(cardLongDescriptionLocalizationKey);
                        break;
                }
            }

            if (CardFlavorTextLabelUI != null)
            {
                CardFlavorTextLabelUI.text = flavorText;
            }

            if (CardSubtypesLabelUI != null)
            {
                // An empty types string blanks the label instead of being formatted, so the
                // format's fixed text never shows on its own.
                CardSubtypesLabelUI.text = cardTypes.Length > 0 ? string.Format(SubTypeFormatString, cardTypes) : string.Empty;
            }
        }

        /// <summary>
        /// The name label moves only when the label and both anchors are assigned; the description
        /// holder is toggled independently.
        /// </summary>
        public void SetHasDescription(bool hasDescription)
        {
            if (CardNameLabelUI != null && CardNamePositionDefault != null && CardNamePositionNoDescription != null)
            {
                CardNameLabelUI.transform.SetParent(hasDescription ? CardNamePositionDefault.transform : CardNamePositionNoDescription.transform,
                    worldPositionStays: false);
            }
            if (CardDescriptionHolder != null)
            {
                CardDescriptionHolder.SetActive(hasDescription);
            }
        }

        public void SetAndShowSunCost(FactionType factionType, int sunCost)
        {
            if (SunCostView != null)
            {
                SunCostView.SetFaction(factionType);
                SunCostView.ShowAndSetSunCost(sunCost);
            }
        }

        /// <summary>
        /// Health is always shown; attack shows only when above zero. For example, (0, 3) shows
        /// only the 3 and hides the attack badge.
        /// </summary>
        public void SetAndShowFighterStats(int attack, int health)
        {
            if (HealthView != null)
            {
                HealthView.ShowAndSetText(health.ToString());
            }
            if (AttackView != null)
            {
                if (attack > 0)
                {
                    AttackView.ShowAndSetText(attack.ToString());
                }
                else
                {
                    AttackView.Hide();
                }
            }
        }

        public void HideFighterStats()
        {
            if (HealthView != null)
            {
                HealthView.Hide();
            }
            if (AttackView != null)
            {
                AttackView.Hide();
            }
        }

        /// <summary>
        /// Splits a flag-combined color into its set members and uses at most the first two. A
        /// single color fills both slots with the same value; a value matching no member falls back
        /// to default(CardColor) for both.
        /// </summary>
        public void SetCardColor(CardColor cardColor)
        {
            List<CardColor> individualColors = GetIndividualColorsFromCombined(cardColor);
            CardColor firstCardColor = individualColors.Count > 0 ? individualColors[0] : default(CardColor);
            bool hasSecondColor = individualColors.Count > 1;
            CardColor secondCardColor = hasSecondColor ? individualColors[1] : firstCardColor;
            
            SetColorViews(firstCardColor, secondCardColor);
            SetColorFactionViews(firstCardColor, secondCardColor, hasSecondColor);

            if (ColorButtonLeft != null)
            {
                ColorButtonLeft.Color = firstCardColor;
            }
            if (ColorButtonRight != null)
            {
                ColorButtonRight.Color = secondCardColor;
            }
        }
        
        private void SetColorViews(CardColor firstCardColor, CardColor secondCardColor)
        {
            for (int i = 0; i < FirstCardColorViews.Count; i++)
            {
                FirstCardColorViews[i].SetCardColor(firstCardColor);
            }
            for (int i = 0; i < SecondCardColorViews.Count; i++)
            {
                SecondCardColorViews[i].SetCardColor(secondCardColor);
            }
        }

        /// <summary>
        /// With two colors, both sprites show, left with the first and right with the second. With
        /// one color, the left sprite is hidden and the right sprite shows that color alone.
        /// </summary>
        private void SetColorFactionViews(CardColor firstCardColor, CardColor secondCardColor, bool hasSecondColor)
        {
            if (hasSecondColor)
            {
                if (LeftCardColorSpriteView != null)
                {
                    LeftCardColorSpriteView.gameObject.SetActive(true);
                    LeftCardColorSpriteView.SetCardColor(firstCardColor);
                }
                if (RightCardColorSpriteView != null)
                {
                    RightCardColorSpriteView.gameObject.SetActive(true);
                    RightCardColorSpriteView.SetCardColor(secondCardColor);
                }
            }
            else
            {
                if (LeftCardColorSpriteView != null)
                {
                    LeftCardColorSpriteView.gameObject.SetActive(false);
                }

                if (RightCardColorSpriteView != null)
                {
                    RightCardColorSpriteView.gameObject.SetActive(true);
                    RightCardColorSpriteView.SetCardColor(firstCardColor);
                }
            }
        }
        
        /// <summary>
        /// Keeps each enum member that shares at least one bit with the combined value, in
        /// GetValues order; a member whose value is 0 never matches. For example, with members 1, 2
        /// and 4, a combined 5 yields the members for 1 and 4.
        /// </summary>
        private List<CardColor> GetIndividualColorsFromCombined(CardColor combinedColor)
        {
            List<CardColor> retVal = new List<CardColor>(AllCardColors.Length);
            for (int i = 0; i < AllCardColors.Length; i++)
            {
                if (((int) combinedColor & (int) AllCardColors[i]) != 0)
                {
                    retVal.Add(AllCardColors[i]);
                }
            }

            return retVal;
        }

        public void SetRarity(RarityValue rarityValue, string labelText)
        {
            if (RarityView != null)
            {
                RarityView.SetRarity(rarityValue, labelText);
            }
        }

        public void SetAssetLoadingSpinnerVisibility(bool visible)
        {
            if (AssetLoadingSpinnerView != null)
            {
                if (visible)
                {
                    AssetLoadingSpinnerView.Show();
                }
                else
                {
                    AssetLoadingSpinnerView.Hide();
                }
            }
        }

        /// <summary>
        /// Each frame animation is a single Animator trigger and does nothing when no FrameAnimator
        /// is assigned.
        /// </summary>
        public void PlayFrameUnrevealedAnimation()
        {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("UnrevealedTrigger");
            }
        }

        public void PlayFrameRevealAnimation()
        {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("RevealTrigger");
            }
        }

        public void PlayFrameRevealedAnimation() {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("RevealedTrigger");
            }
        }
        
        public void PlayFrameHideAnimation() {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("HideTrigger");
            }
        }

        public void PlayFrameBuyAnimation() {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("BuyTrigger");
            }
        }

        public void PlayFrameSellAnimation() {
            if (FrameAnimator != null)
            {
                FrameAnimator.SetTrigger("SellTrigger");
            }
        }
        
        /// <summary>
        /// Exit-action callback for the hide state; its arguments are unused.
        /// </summary>
        void OnNewHandler(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            HiddenSignal.Dispatch();
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        /// <summary>
        /// Shows the amount prefixed with x; for example, 3 becomes "x3".
        /// </summary>
        public void SetCardCount(int displayAmt)
        {
            if (CardCountLabel != null)
            {
                CardCountLabel.text = string.Format("x{0}", displayAmt);
            }
        }

        public void SetCardCountActive(bool active)
        {
            if (CardCountView != null)
            {
                CardCountView.gameObject.SetActive(active);
            }
        }
    }
}
