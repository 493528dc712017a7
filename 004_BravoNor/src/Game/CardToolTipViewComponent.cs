using System;
using BravoNor.Common;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    /// <summary>
    /// Shows a card's short description or targeting hint in a speech-bubble tooltip. The key is
    /// translated and its inline tags are converted before display. Show and ShowTargeting put the
    /// tooltip back at the position captured in Awake and set the animator's show bool. While it is
    /// showing, Update sizes the bubble to the text and moves the tooltip to its target position,
    /// with x clamped to the screen. Callers move it with the card or gravestone offset methods.
    /// Hide clears the show bool, and when the exit state finishes, HiddenSignal tells listeners
    /// the tooltip is gone.
    /// </summary>
    public class CardToolTipViewComponent : View, ViewObject
    {
        public AnimationParameter ShowParam = new AnimationParameter
        {
            Name = "ShowBool"
        };

        public Vector3 StaticPosition;
        /// <summary>
        /// This offset is added in world units. For example, a card at (2,0,0) gives a target of
        /// (2,3,0); a gravestone at the same point gives (2,-1.5,0).
        /// </summary>
        public Vector3 PositionOffsetFromCard = new Vector3(0f, 3f, 0f);
        public Vector3 PositionOffsetFromGravestone = new Vector3(0f, -1.5f, 0f);
        public float SpeechBubbleXPadding = 1f;
        public float SpeechBubbleYPadding = 1f;
        public float IntendedTextWidth = 8.5f;

        public LocalizedTextSetter Localizer;
        public GameObject SpeechBubble;
        private RectTransform SpeechBubbleTransform;

        private Animator Animator;
        private StateMachineBehaviourListener AnimatorListener;

        private TextMeshProUGUI TextMesh;
        private RectTransform TextMeshTransform;

        public readonly Signal<CardToolTipViewComponent> HiddenSignal = new Signal<CardToolTipViewComponent>();

        private bool IsShowing;
        private Vector3 TargetPosition;

        [Inject]
        public CardTextGenerator CardTextGenerator { private get; set; }
        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject]
        public InlineTextTagConverter InlineTextTagConverter { private get; set; }

        protected override void Awake()
        {
            base.Awake();
            // The scene placement is kept as StaticPosition, and each Show starts from it.
            StaticPosition = transform.position;
            Animator = gameObject.GetComponent<Animator>();
            AnimatorSyncer.SyncAnimator(Animator);

            AnimatorListener = GetComponent<StateMachineBehaviourListener>();
            AnimatorListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleExitComplete);

            TextMesh = Localizer.GetComponent<TextMeshProUGUI>();
            TextMeshTransform = TextMesh.GetComponent<RectTransform>();
            // The text rect is fixed at IntendedTextWidth, so text wraps there, and TextMeshWidth
            // never makes the bubble wider than this plus padding.
            TextMeshTransform.sizeDelta = new Vector2(IntendedTextWidth, TextMeshTransform.sizeDelta.y);

            SpeechBubbleTransform = SpeechBubble.GetComponent<RectTransform>();
        }

        public void Update()
        {
            if (!IsShowing)
            {
                return;
            }
            ResizeBubble(TextMeshWidth(), TextMeshHeight());
            UpdatePosition();
        }

        public void Show(int toolTipEntityId)
        {
            string preTranslateText = CardTextGenerator.GetShortDescription(toolTipEntityId);
            string translatedText = LocalizationMapper.TranslateString(preTranslateText);
            string finalText = InlineTextTagConverter.Convert(translatedText);
            ShowText(finalText);
        }

        public void ShowTargeting(int toolTipEntityId)
        {
            string preTranslateText = CardTextGenerator.GetTargetHint(toolTipEntityId);
            string translatedText = LocalizationMapper.TranslateString(preTranslateText);
            string finalText = InlineTextTagConverter.Convert(translatedText);
            ShowText(finalText);
        }

        private void ShowText(string text)
        {
            GetGameObject().SetActive(true);
            // Both the target and the actual position are reset, so a previous card's offset does
            // not carry over to the next tooltip.
            TargetPosition = StaticPosition;
            transform.position = StaticPosition;
            Localizer.SetText(text);
            IsShowing = true;
            Animator.SetBool(ShowParam.Id, true);
        }

        public bool IsVisible()
        {
            // Visibility depends only on the text being non-empty, not on IsShowing. So text left
            // over after Hide still counts as visible.
            bool isVisible = TextMesh != null && !string.IsNullOrEmpty(TextMesh.text);
            return isVisible;
        }

        public void UpdatePositionFromCard(Vector3 position)
        {
            TargetPosition = position + PositionOffsetFromCard;
            UpdatePosition();
        }

        public void UpdatePositionFromGravestone(Vector3 position)
        {
            TargetPosition = position + PositionOffsetFromGravestone;
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            float xPos = AdjustPosXToScreenBound(TargetPosition);
            transform.position = new Vector3(xPos, TargetPosition.y, TargetPosition.z);
        }

        public void Hide()
        {
            // Hide called before Awake has set Animator does nothing, and IsShowing stays as it
            // was.
            if (Animator == null)
            {
                return;
            }
            IsShowing = false;
            Animator.SetBool(ShowParam.Id, false);
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            // This always reports no overlap.
            return false;
        }

        private float TextMeshWidth()
        {
            if (!IsVisible())
            {
                return 0f;
            }
            // The width is the smaller of the text's preferred width and the rect width, plus
            // padding. With padding 1 and a rect width of 8.5, a preferred width of 5 gives 6, and
            // a preferred width of 12 gives 9.5.
            return Mathf.Min(TextMesh.preferredWidth, TextMeshTransform.rect.size.x) + SpeechBubbleXPadding;
        }

        private float TextMeshHeight()
        {
            if (!IsVisible())
            {
                return 0f;
            }
            return TextMeshTransform.rect.size.y + SpeechBubbleYPadding;
        }

        private void ResizeBubble(float width, float height)
        {
            SpeechBubbleTransform.sizeDelta = new Vector2(width, height);
        }

        private float AdjustPosXToScreenBound(Vector3 position)
        {
            // These are the world x positions of the screen's left and right edges.
            Vector3 leftCenterScreen = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
            Vector3 rightCenterScreen = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, 0f, 0f));

            // The bounds subtract the bubble rect's xMin and xMax, so the bubble's edges stay on
            // screen, not just its pivot. With edges at -10 and 10, xMin -3 and xMax 3, x is
            // clamped to between -7 and 7.
            float xBuffer = (leftCenterScreen.x - SpeechBubbleTransform.rect.xMin);
            float posMax = rightCenterScreen.x - SpeechBubbleTransform.rect.xMax;
            return Mathf.Clamp(position.x, xBuffer, posMax);
        }

        private void HandleExitComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            // This runs only after the hide animation's exit state ends, so listeners hear about
            // it after the tooltip has faded.
            HiddenSignal.Dispatch(this);
        }
    }
}
