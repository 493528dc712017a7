using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
    /// <summary>
    /// A card drawn in the collection and the deck editor: face, frame of its colour, cost, attack,
    /// health, count badge, new marker, greyed-out state and the strip of action buttons under it.
    /// </summary>
    public class CollectionCardFrameView : MonoBehaviour
    {
        /// <summary>
        /// Serializable so the lists can be filled in the inspector.
        /// </summary>
        [System.Serializable]
        public struct ColorFrame
        {
            public CardColor Color;
            public Sprite Frame;
        }

        [System.Serializable]
        public struct RarityGem
        {
            public RarityValue Rarity;
            public Sprite Gem;
        }

        public Animator Animator;
        public Button CardButton;
        public Image CardFaceImage;
        public Image FrameImage;
        public Image RarityImage;
        public List<ColorFrame> ColorFrames = new List<ColorFrame>();
        public List<RarityGem> RarityGems = new List<RarityGem>();

        public GameObject AttackObject;
        public TextMeshProUGUI AttackText;
        public GameObject HealthObject;
        public TextMeshProUGUI HealthText;
        public GameObject CostObject;
        public TextMeshProUGUI CostText;
        public GameObject CountObject;
        public TextMeshProUGUI CountText;
        public GameObject NewMarkerObject;
        public GameObject DisabledOverlay;
        public CollectionCardButtonUnderlayView ButtonUnderlay;

        /// <summary>
        /// These must match trigger parameter names in the Animator's controller.
        /// </summary>
        public string GrowInTrigger = "GrowIn";
        public string SnapHideTrigger = "SnapHide";
        public string LittleBounceTrigger = "LittleBounce";

        public Signal OnCardTapped = new Signal();
        public Signal<CollectionCardButtonUnderlayView.ButtonStyleType> OnCardButtonTapped = new Signal<CollectionCardButtonUnderlayView.ButtonStyleType>();

        /// <summary>
        /// Only SetCardKind sets these; they change nothing on screen.
        /// </summary>
        public FactionType Faction { get; private set; }
        public string Set { get; private set; }
        public bool IsFighter { get; private set; }
        public bool IsPower { get; private set; }

        /// <summary>
        /// Wires only the buttons in AllButtons at Awake; buttons added later get no listener.
        /// </summary>
        protected void Awake()
        {
            if (CardButton != null)
            {
                // The lambda reads the field at tap time, so the signal that ClearListeners puts
                // in takes over.
                CardButton.onClick.AddListener(() => OnCardTapped.Dispatch());
            }
            if (ButtonUnderlay != null)
            {
                for (int i = 0; i < ButtonUnderlay.AllButtons.Count; i++)
                {
                    // Copied for each pass, so every closure keeps its own index instead of the
                    // loop's final value.
                    int index = i;
                    // The button's style is read at tap time, since SetButtons changes it per card.
                    ButtonUnderlay.AllButtons[i].TapSignal.AddListener(
                        () => OnCardButtonTapped.Dispatch(ButtonUnderlay.GetButtonStyleTypeForButtonIndex(index)));
                }
            }
        }

        /// <summary>
        /// New signals replace the old ones, so a view back from the pool reports to nobody.
        /// </summary>
        public void ClearListeners()
        {
            // The button listeners from Awake remain and dispatch on whichever signals these
            // fields hold.
            OnCardTapped = new Signal();
            OnCardButtonTapped = new Signal<CollectionCardButtonUnderlayView.ButtonStyleType>();
        }

        public void SetCardFace(Sprite cardFace)
        {
            if (CardFaceImage != null)
            {
                CardFaceImage.sprite = cardFace;
            }
        }

        public void SetColorAndRarity(CardColor color, RarityValue rarity)
        {
            // If no colour matches, the previous frame sprite stays; with duplicate entries, the
            // last match wins.
            foreach (var frame in ColorFrames)
            {
                if (frame.Color == color && FrameImage != null)
                {
                    FrameImage.sprite = frame.Frame;
                }
            }
            // If no rarity matches, the previous gem sprite stays; with duplicate entries, the
            // last match wins.
            foreach (var gem in RarityGems)
            {
                if (gem.Rarity == rarity && RarityImage != null)
                {
                    RarityImage.sprite = gem.Gem;
                }
            }
        }

        public void SetCardKind(FactionType faction, string set, bool isFighter, bool isPower)
        {
            Faction = faction;
            Set = set;
            IsFighter = isFighter;
            IsPower = isPower;
        }

        public void SetAttack(bool show, int amount)
        {
            SetNumber(AttackObject, AttackText, show, amount);
        }

        public void SetHealth(bool show, int amount)
        {
            SetNumber(HealthObject, HealthText, show, amount);
        }

        public void SetCost(bool show, int amount)
        {
            SetNumber(CostObject, CostText, show, amount);
        }

        public void SetCount(bool show, int amount)
        {
            SetNumber(CountObject, CountText, show, amount);
        }

        public void SetNewMarker(bool show)
        {
            if (NewMarkerObject != null)
            {
                NewMarkerObject.SetActive(show);
            }
        }

        public void SetDisabled(bool disabled)
        {
            if (DisabledOverlay != null)
            {
                DisabledOverlay.SetActive(disabled);
            }
        }

        public void SetButtons(CollectionCardButtonUnderlayView.ButtonStyleType[] buttonTypes)
        {
            if (ButtonUnderlay != null)
            {
                ButtonUnderlay.SetButtons(buttonTypes);
            }
        }

        public bool GetButtonUnderlayVisibility()
        {
            // False when there is no underlay.
            return ButtonUnderlay != null && ButtonUnderlay.IsVisible();
        }

        public void SetButtonUnderlayVisibility(bool visible)
        {
            if (ButtonUnderlay != null)
            {
                ButtonUnderlay.AnimVisible(visible);
            }
        }

        public void AnimGrowIn()
        {
            SetTrigger(GrowInTrigger);
        }

        public void AnimSnapHide()
        {
            SetTrigger(SnapHideTrigger);
        }

        public void AnimLittleBounce()
        {
            SetTrigger(LittleBounceTrigger);
        }

        /// <summary>
        /// Runs the animator at once with no time passing, so a trigger just set takes effect this frame.
        /// </summary>
        public void ForceAnimatorUpdate()
        {
            if (Animator != null)
            {
                Animator.Update(0f);
            }
        }

        private void SetTrigger(string trigger)
        {
            // With no Animator, the trigger is dropped without a trace.
            if (Animator != null)
            {
                Animator.SetTrigger(trigger);
            }
        }

        /// <summary>
        /// A missing holder or text is skipped, and the text is set even when hidden, so showing it
        /// later displays the latest amount.
        /// </summary>
        private static void SetNumber(GameObject holder, TextMeshProUGUI text, bool show, int amount)
        {
            if (holder != null)
            {
                holder.SetActive(show);
            }
            if (text != null)
            {
                text.text = amount.ToString();
            }
        }
    }
}
