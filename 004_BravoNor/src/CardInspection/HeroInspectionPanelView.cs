/*
 * Unity view for one hero inspection panel: it shows the hero's localized name, its two card
 * colors as swatches, icons, buttons and tappable links, a loading spinner and a 3D avatar placed
 * under a preview transform. It holds no loading logic itself. SetInspectedHero, taps, color-link
 * clicks and focus changes are only relayed through its Strange signals.
 * HeroInspectionPanelViewMediator listens to those signals, loads the avatar and calls back into
 * AttachHero, SetHeroColors and the spinner. The attached avatar reference is the one piece of
 * state the mediator reads back, through GetAttachedHero and ClearAttachedHero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using TMPro;
using BravoNor.Common;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Game;

namespace BravoNor.CardInspection
{
    public class HeroInspectionPanelView : View, RewardInspectionView, IPointerClickHandler
    {
        // Tappable Links
        private const string LINK_TEMPLATE = "<u><link=\"{0}\">{1}</link></u>";

        public Transform HeroPreviewPosition;
        public TextMeshPro HeroNameLabel;
        public TextMeshProUGUI HeroColorLabel;
        public TextMeshPro HeroFTUELabel;
        public AssetLoadingSpinnerView AssetLoadingSpinnerView;
        public CardInspectionColorView HeroFirstColorView;
        public CardInspectionColorView HeroSecondColorView;
        public CardInspectionColorView HeroFirstColorIcon;
        public CardInspectionColorView HeroSecondColorIcon;
        public HeroSelect.CardColorButtonView HeroFirstColorButton;
        public HeroSelect.CardColorButtonView HeroSecondColorButton;

        // ------------ Dataflow state
        public string InspectedHeroId;
        /// <summary>
        /// Uniform scale written onto HeroPreviewPosition each time a hero is attached. For
        /// example, 0.8 sets its local scale to (0.8, 0.8, 0.8), replacing any earlier value rather
        /// than compounding it.
        /// </summary>
        public float AttachedHeroScale;
        /// <summary>
        /// Aux channel type given to the sound manager when the mediator mutes or unmutes the
        /// avatar on focus changes.
        /// </summary>
        public SoundManager.AudioAuxType AudioAuxType;

        /// <summary>
        /// Only the reference is kept here. Destroying the avatar's GameObject is the mediator's
        /// job, and it does so before calling ClearAttachedHero.
        /// </summary>
        private HeroAvatarView AttachedHero;

        // ------------ Signals
        public Signal<string> InspectedHeroChangedSignal = new Signal<string>();
        public Signal<GameObject> AttachedHeroChangedSignal = new Signal<GameObject>();
        public Signal TappedSignal = new Signal();
        public Signal<bool> PanelFocusSetSignal = new Signal<bool>();
        public Signal<string> ColorTappedSignal = new Signal<string>();

        /// <summary>
        /// Stores the id first, then dispatches, so listeners that read InspectedHeroId already see
        /// the new hero.
        /// </summary>
        public void SetInspectedHero(string newInspectedHero)
        {
            InspectedHeroId = newInspectedHero;
            InspectedHeroChangedSignal.Dispatch(newInspectedHero);
        }

        public void AttachHero(HeroAvatarView hero)
        {
            AttachedHero = hero;
            var avatarGameObject = hero.GetGameObject();
            // With worldPositionStays false the avatar keeps its local position, rotation and
            // scale, so it sits relative to the preview anchor instead of keeping its old world
            // placement.
            avatarGameObject.transform.SetParent(HeroPreviewPosition, false);
            UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(avatarGameObject, HeroPreviewPosition.gameObject);
            // The scale goes on the parent anchor, so the avatar is scaled through it without its
            // own transform being changed.
            HeroPreviewPosition.localScale = Vector3.one * AttachedHeroScale;
            AttachedHeroChangedSignal.Dispatch(avatarGameObject);
        }

        public HeroAvatarView GetAttachedHero()
        {
            return AttachedHero;
        }

        /// <summary>
        /// Only drops the reference and leaves the GameObject alone, so a caller that wants the
        /// avatar gone destroys it first.
        /// </summary>
        public void ClearAttachedHero()
        {
            AttachedHero = null;
        }

        public void OnTapped()
        {
            TappedSignal.Dispatch();
        }

        public void SetText(string heroName)
        {
            if (HeroNameLabel != null)
            {
                HeroNameLabel.text = heroName;
            }
        }

        public void ShowFTUEText()
        {
            HeroFTUELabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Each target is optional and null-checked, so a prefab may wire any subset of them. The
        /// same two colors feed the swatches, icons, buttons and link label.
        /// </summary>
        public void SetHeroColors(CardColor firstColor, CardColor secondColor, LocalizationMapper localizationMapper)
        {
            if (HeroFirstColorView != null)
            {
                HeroFirstColorView.SetCardColor(firstColor);
            }

            if (HeroSecondColorView != null)
            {
                HeroSecondColorView.SetCardColor(secondColor);
            }

            if (HeroFirstColorIcon != null)
            {
                HeroFirstColorIcon.SetCardColor(firstColor);
            }

            if (HeroSecondColorIcon != null)
            {
                HeroSecondColorIcon.SetCardColor(secondColor);
            }

            if (HeroFirstColorButton != null)
            {
                HeroFirstColorButton.Color = firstColor;
            }

            if (HeroSecondColorButton != null)
            {
                HeroSecondColorButton.Color = secondColor;
            }

            if (HeroColorLabel != null)
            {
                var firstColorText = GenerateColorLink(firstColor, localizationMapper);
                var secondColorText = GenerateColorLink(secondColor, localizationMapper);
                // Both links share one label, joined by a comma and a space; OnPointerClick works
                // out which of the two was hit.
                var colorText = firstColorText + ", " + secondColorText;
                HeroColorLabel.text = colorText;
            }
        }

        public void ShowLinkText()
        {
            if (HeroColorLabel != null)
            {
                HeroColorLabel.gameObject.SetActive(true);
            }
        }

        private string GenerateColorLink(CardColor color, LocalizationMapper localizationMapper)
        {
            // The visible text is the translated localization key for the color, while the link id
            // stays the untranslated enum name.
            string localizedColor = localizationMapper.TranslateString(CardColorUtils.GetLocString(color));
            return string.Format(LINK_TEMPLATE, color, localizedColor);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The hit test uses the press position and Camera.main. A negative index means no link
            // was under the pointer, so taps on plain text are ignored.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(HeroColorLabel, eventData.pressPosition, Camera.main);
            if (linkIndex < 0)
            {
                return;
            }

            // The link string is the id written by LINK_TEMPLATE, that is the CardColor name,
            // which the mediator parses back into the enum.
            TMP_LinkInfo linkInfo = HeroColorLabel.textInfo.linkInfo[linkIndex];
            HandleLinkTapped(linkInfo.link);
        }

        private void HandleLinkTapped(string tappedLink)
        {
            ColorTappedSignal.Dispatch(tappedLink);
        }

        public void SetAssetLoadingSpinnerVisibility(bool visible)
        {
            // If no spinner is wired, both show and hide are skipped.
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

        public void PlayFrameUnrevealedAnimation()
        {
            // Each Play method fetches the Animator again and does nothing if the panel has none.
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger("UnrevealedTrigger");
            }
        }

        public void PlayFrameRevealAnimation()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger("UnrevealedTrigger");
                animator.SetTrigger("RevealTrigger");
            }
        }

        public void PlayFrameHideAnimation()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger("HideTrigger");
            }
        }

        public void PlayFrameHideTextAnimation()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger("ExitTrigger");
            }
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        /// <summary>
        /// Only dispatches. The mediator compares the value with its stored focus and changes
        /// avatar audio only on a real change.
        /// </summary>
        public void SetFocusedPanel(bool inFocus)
        {
            PanelFocusSetSignal.Dispatch(inFocus);
        }
    }
}
