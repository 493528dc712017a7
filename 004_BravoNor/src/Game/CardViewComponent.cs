/*
 * Drives the on-screen state of one card as a Unity view. Parts built elsewhere (avatar, frame,
 * card back, target icon, gravestone) come in through setters that reparent them under fixed
 * attachment points. Later calls switch those parts between hand, inspection, face-down, board,
 * gravestone and progression-node presentations. The view also builds effect animations through an
 * EffectAnimationFactory, filled with the card's entity id or its frame and avatar, drives the
 * Dimmer for playability and reports pointer hover through an event. Frame animator callbacks are
 * registered when the frame is set and removed on destroy.
 */
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    /// <summary>
    /// Controller for the visuals of a card.
    /// </summary>
    [RequireComponent(typeof(BoxCollider2D))]
    [RequireComponent(typeof(Dimmer))]
    public class CardViewComponent : View, PrecacheableResource, PositionedTarget, AbilityGrantableTarget, CardTarget, HealthTarget, CardView, TargetableViewObject, ViewObject
    {
        /// <summary>
        /// Set by the card factory.
        /// The avatar and attachment for managing effect attachments.
        /// </summary>
        public GameObject VisualAttachment;
        /// <summary>
        /// Parent for the frame. Like the card back, target icon and gravestone attachments below,
        /// its child is placed at zero offset, unit scale and identity rotation.
        /// </summary>
        public GameObject FrameAttachment;
        public GameObject CardBackAttachment;
        public GameObject TargetIconAttachment;
        public GameObject GravestoneAttachment;
        /// <summary>
        /// Turned on only by ShowInHand and when the frame leaves its reveal state. Hiding in hand,
        /// inspection, reveals and face-up or face-down board placements turn it off. It is used
        /// without a null check.
        /// </summary>
        public GameObject InHandSprite;
        /// <summary>
        /// World-space point returned by GetTargetPosition as the damage aim spot, whatever the
        /// attacker or lane.
        /// </summary>
        public Transform DamagePosition;
        /// <summary>
        /// Optional; SetPlayable skips it when unassigned.
        /// </summary>
        public GameObject PlayableOverlay;
        /// <summary>
        /// Optional highlight that mirrors ShouldGlowInHand. It is hidden while the frame enters
        /// its reveal state and restored on exit.
        /// </summary>
        public GameObject OverActiveTargetOverlay;
        // How much to resize card when it's in a lane becauze it loooks better
        private readonly Vector3 AvatarShrink = new Vector3(.75f, .75f, .75f);
        /// <summary>
        /// Each part field stays null until its setter runs; the setters are its only writers.
        /// </summary>
        private CardAvatarView Avatar;
        private CardFrameView Frame;
        private CardBackView CardBack;
        private TargetIconView TargetIcon;
        private GravestoneView Gravestone;
        /// <summary>
        /// One manager per card, created with the component and handed out by
        /// GetVisualEffectManager.
        /// </summary>
        private readonly CardVisualEffectManager VisualEffects = new CardVisualEffectManager();

        private BoxCollider2D Collider;
        /// <summary>
        /// Returned by GetDesiredScale; being public, it can differ per instance.
        /// </summary>
        public Vector3 DesiredScale = new Vector3(.3f, .3f, .3f);
        /// <summary>
        /// Dimmer target for unplayable cards, while 1 is used for playable cards and cleared
        /// highlights.
        /// </summary>
        public float DimPercentage = .5f;
        /// <summary>
        /// Remembered so the over-target overlay can be restored after the reveal animation hides
        /// it.
        /// </summary>
        private bool ShouldGlowInHand;
        /// <summary>
        /// Entity id used for gesture data and written into the animations this view creates.
        /// </summary>
        public int CardId;

        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check.
        /// </summary>
        public event EventHandler<CardHoverStateChangedEventArgs> CardHoverStateChanged = delegate { };

        private static EventHandler<CardHoverStateChangedEventArgs> agg;
        /// <summary>
        /// Dispatched by StartFullscreenAnimation and StopFullscreenAnimation; listeners subscribe
        /// to the signals directly.
        /// </summary>
        public Signal FullscreenStartSignal = new Signal();
        public Signal FullscreenStopSignal = new Signal();

        public GameObject NewMarker { get; set; }
        private Dimmer Dimmer;

        /// <summary>
        /// Both lookups are backed by the RequireComponent attributes on the class.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Collider = GetComponent<BoxCollider2D>();
            Dimmer = GetComponent<Dimmer>();
        }

        protected override void OnDestroy()
        {
            // Drops the reveal handlers from the frame's listener before the view goes away.
            UnregisterCardRevealCallbacks();
            base.OnDestroy();
        }

        public int GetCardEntityId()
        {
            return CardId;
        }

        public void SetCardEntityId(int entityId)
        {
            CardId = entityId;
        }

        /// <summary>
        /// Without an avatar there is nothing to load, so the callback runs immediately and
        /// synchronously.
        /// </summary>
        public void Precache(ResourceCache cache, Action onCached)
        {
            if (Avatar != null)
            {
                Avatar.Precache(cache, onCached);
            }
            else
            {
                onCached();
            }
        }

        public void SetHealth(int knownHealth)
        {
            if (Frame != null)
            {
                Frame.SetHealth(knownHealth);
            }
        }

        public Vector3 GetTargetPosition(CardView attacker, LaneViewController lane, DamageVisualUtility utils)
        {
            return DamagePosition.position;
        }

        /// <summary>
        /// The avatar keeps its current local scale, unlike the other parts, which are reset to
        /// unit scale. Board placements later shrink VisualAttachment instead.
        /// </summary>
        public void SetAvatar(CardAvatarView avatar)
        {
            Avatar = avatar;
            ReparentGameObject(Avatar.GetGameObject(), VisualAttachment, true);
        }

        public CardAvatarView GetAvatar()
        {
            return Avatar;
        }

        public void SetFrame(CardFrameView frame)
        {
            Frame = frame;
            ReparentGameObject(Frame.GetGameObject(), FrameAttachment, false);
            // Registration reads the listener from the frame that was just assigned, so it has to
            // follow the assignment.
            RegisterCardRevealCallbacks();
        }

        public CardFrameView GetFrame()
        {
            return Frame;
        }

        public void SetCardBack(CardBackView cardBack)
        {
            CardBack = cardBack;
            ReparentGameObject(CardBack.GetGameObject(), CardBackAttachment, false);
        }

        public CardBackView GetCardBack()
        {
            return CardBack;
        }

        public void SetTargetIcon(TargetIconView targetIcon)
        {
            TargetIcon = targetIcon;
            ReparentGameObject(TargetIcon.GetGameObject(), TargetIconAttachment, false);
        }

        public void SetGravestone(GravestoneView gravestone)
        {
            Gravestone = gravestone;
            ReparentGameObject(Gravestone.GetGameObject(), GravestoneAttachment, false);
        }

        public GravestoneView GetGravestone()
        {
            return Gravestone;
        }

        public void SetInHandSpriteAsset(Sprite newSprite)
        {
            InHandSprite.GetComponent<SpriteRenderer>().sprite = newSprite;
        }

        /// <summary>
        /// Added views are placed at the card's origin at unit scale.
        /// </summary>
        public void AddChild(ViewObject view)
        {
            ReparentGameObject(view.GetGameObject(), gameObject, false);
        }

        public CardVisualEffectManager GetVisualEffectManager()
        {
            return VisualEffects;
        }

        public Dimmer GetDimmer()
        {
            return Dimmer;
        }

        /// <summary>
        /// Requires both frame and avatar to be set.
        /// </summary>
        public void ResetState()
        {
            Frame.ResetState();
            Avatar.ResetState();

            ResetPersistentVisuals();
        }

        private void ResetPersistentVisuals()
        {
            // We have to remove these weird attributes, because later ones that get added end up overlaying
            PersistentVisual[] visuals = GetComponents<PersistentVisual>();
            // Each visual is hidden first because Destroy only removes the component later in the
            // frame.
            foreach (var visual in visuals)
            {
                visual.Hide();
                Destroy(visual as MonoBehaviour);
            }
        }

        public void SetIdleSpeed(float speed)
        {
            Avatar.SetIdleSpeed(speed);
        }

        public void SetPosition(Vector3 position)
        {
            gameObject.transform.position = position;
        }

        /// <summary>
        /// Called from lower layers when the card asset is successfully loaded.
        /// </summary>
        public void OnCardLoaded(CardData cardData)
        {
            // The Dimmer rescans renderers only after the frame has been filled in from the card
            // data.
            SetFrameValuesFromCardData(cardData);
            Dimmer.ScrapeRenderers();
        }

        public TargetIconView GetTargetIcon()
        {
            return TargetIcon;
        }

        public Vector3 GetDesiredScale()
        {
            return DesiredScale;
        }

        /// <summary>
        /// Returns the fixed 0.75 shrink, not DesiredScale.
        /// </summary>
        public Vector3 GetDesiredAvatarScale()
        {
            return AvatarShrink;
        }

        public AttackAnimationFactory GetAttackAnimationFactory()
        {
            // Null when there is no avatar, so callers must handle a missing factory.
            if (Avatar != null)
            {
                AttackAnimationFactory avatarFactory = Avatar.GetAttackAnimationFactory();
                return avatarFactory;
            }

            return null;
        }

        /// <summary>
        /// Returns null without an avatar. Otherwise the avatar's buff factory builds the animation
        /// with this view as its card.
        /// </summary>
        public EffectAnimation CreateBuffAnimation(EffectAnimationFactory factory, LocalCardChecker localCardChecker, int attackDelta, int healthDelta)
        {
            if (Avatar == null)
            {
                return null;
            }

            BuffAnimationFactory buffFactory = Avatar.GetBuffAnimationFactory();
            return buffFactory.CreateBuffAnimation(factory, localCardChecker, this, attackDelta, healthDelta);
        }

        public EffectAnimation CreateMoveCardAnimation(EffectAnimationFactory factory, int targetLaneId, int oldLaneId, int orderInNewLane)
        {
            // The animation receives the card's entity id rather than this view.
            MoveCardToLaneAnimation animation = factory.CreateEffectAnimation<MoveCardToLaneAnimation>();
            animation.SetData(GetCardEntityId(), targetLaneId, oldLaneId, orderInNewLane);
            return animation;
        }

        public EffectAnimation CreateHealAnimation(EffectAnimationFactory factory, int healAmount)
        {
            CardHealAnimation heal = factory.CreateEffectAnimation<CardHealAnimation>();
            heal.Frame = Frame;
            heal.HealAmount = healAmount;
            return heal;
        }

        public EffectAnimation CreateAbilityGrantedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
        {
            CardViewSwapIconsAnimation effect = factory.CreateEffectAnimation<CardViewSwapIconsAnimation>();
            effect.CardId = GetCardEntityId();
            effect.GrantableAbilityType = abilityType;

            return effect;
        }

        /// <summary>
        /// Builds a group of two: the icon-swap animation flagged as a removal, then the avatar's
        /// own removal animation for the same ability. Requires an avatar.
        /// </summary>
        public EffectAnimation CreateAbilityRemovedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
        {
            CardViewSwapIconsAnimation animation = factory.CreateEffectAnimation<CardViewSwapIconsAnimation>();
            animation.CardId = GetCardEntityId();
            animation.GrantableAbilityType = abilityType;
            animation.IsRemove = true;


            RemoveGrantAbilityAnimationFactory removeFactory = Avatar.GetRemoveGrantAbilityAnimationFactory();
            EffectAnimation removeEffect = removeFactory.CreateAnimation(factory, GetCardEntityId(), abilityType);

            EffectAnimationGroup effectGroup = factory.CreateEffectAnimation<EffectAnimationGroup>();
            effectGroup.AddAnimation(animation);
            effectGroup.AddAnimation(removeEffect);
            return effectGroup;
        }

        public EffectAnimation CreateSlowAnimation(EffectAnimationFactory factory)
        {
            SlowEffectAnimation animation = factory.CreateEffectAnimation<SlowEffectAnimation>();
            animation.CardId = CardId;
            return animation;
        }

        public EffectAnimation CreateTurnIntoGravestoneAnimation(EffectAnimationFactory factory, EntityState cardState)
        {
            TurnIntoGravestoneAnimation animation = factory.CreateEffectAnimation<TurnIntoGravestoneAnimation>();
            animation.CardId = CardId;
            animation.CardState = cardState;
            return animation;
        }

        public EffectAnimation CreateTakeDamageAnimation(EffectAnimationFactory factory, int damage, int absoluteHealth, bool skipAvatarAnimation)
        {
            CardDamageAnimation animation = factory.CreateEffectAnimation<CardDamageAnimation>();
            animation.Frame = Frame;
            animation.Avatar = Avatar;
            animation.DamageAmount = damage;
            animation.SkipAvatarAnimation = skipAvatarAnimation;

            return animation;
        }

        private void SetFrameValuesFromCardData(CardData cardData)
        {
            // Without a frame there is nothing to fill, so the card data is ignored.
            if (Frame == null)
            {
                return;
            }

            // Conditionally display attack for power cards with attack 0
            if (cardData.DisplayAttack > 0)
            {
                // For example, DisplayAttack 3 shows 3, while 0 or a negative value hides the
                // attack number.
                Frame.SetInitialAttack(cardData.DisplayAttack);
            }
            else
            {
                Frame.HideAttack();
            }

            Frame.SetInitialHealth(cardData.DisplayHealth);
            Frame.SetSunCost(cardData.DisplaySunCost);
            Frame.SetColor(cardData.Color);
            // Rarity is cast to RarityValue; the other sprite inputs are copied across unchanged.
            var spriteData = new CardFrameSpriteData
            {
                Faction = cardData.Faction,
                Rarity = (RarityValue)cardData.Rarity,
                Set = cardData.Set,
                IsFighter = cardData.IsFighter,
                IsPower = cardData.IsPower
            };
            Frame.SetFrameSprites(spriteData);
        }

        /// <summary>
        /// Hide the frontside of the given card and show its back in hand.
        /// </summary>
        public void HideInHand()
        {
            if (Frame != null)
            {
                Frame.Hide();
            }

            if (Avatar != null)
            {
                Avatar.Hide();
            }

            if (CardBack != null)
            {
                CardBack.ShowInHand();
            }

            // Unlike the optional parts, the in-hand sprite is switched off unconditionally.
            InHandSprite.SetActive(false);
        }

        /// <summary>
        /// Show the frontside of the given card - used when the card is in actor's hand.
        /// </summary>
        public void ShowInHand()
        {
            // The avatar stays hidden even when the face is shown, so in hand only the frame and
            // in-hand sprite display the card.
            if (Avatar != null)
            {
                Avatar.Hide();
            }

            if (Frame != null)
            {
                Frame.ShowInHand();
            }

            InHandSprite.SetActive(true);

            // The card back gets the same played-to-board call as a board placement. The Dimmer is
            // enabled only here, while the face-up, face-down and turn-face-down board paths
            // disable it.
            PlayCardBackToBoard();
            EnableDimmer();
        }

        public void ShowForInspection()
        {
            if (Avatar != null)
            {
                Avatar.ShowForInspection();
            }

            if (Frame != null)
            {
                Frame.ShowForInspection();
            }

            InHandSprite.SetActive(false);
        }

        private void PlayCardBackToBoard()
        {
            if (CardBack != null)
            {
                CardBack.HandlePlayedToBoard();
            }
        }


        private void EnableDimmer()
        {
            Dimmer.enabled = true;
        }

        private void DisableDimmer()
        {
            Dimmer.enabled = false;
        }

        /// <summary>
        /// Picks the face-down or face-up board placement, passing the same lane type.
        /// </summary>
        public void TransformOnBoard(bool isFacedown, LaneType laneType)
        {
            if (isFacedown)
            {
                HandlePlayedToBoardFaceDown(laneType);
            }
            else
            {
                HandlePlayedToBoard(laneType);
            }
        }

        public void TurnFaceDownOnBoard()
        {
            HandleTurnFaceDownOnBoard();
        }

        /// <summary>
        /// The local scale is read before reparenting, because assigning transform.parent keeps
        /// world transforms and adjusts the local ones. Example: a child at local scale 2 under a
        /// parent of scale 0.5 ends at local 2 if preserved, otherwise at 1.
        /// </summary>
        private void ReparentGameObject(GameObject child, GameObject parent, bool preserveScale)
        {
            Vector3 scale = child.transform.localScale;
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;

            child.transform.localScale = preserveScale ? scale : Vector3.one;
            child.transform.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// Example: a playable card gets Dimmer target 1, an unplayable one gets DimPercentage (0.5
        /// by default).
        /// </summary>
        public void SetPlayable(bool isPlayable)
        {
            if (PlayableOverlay != null)
            {
                PlayableOverlay.SetActive(isPlayable);
            }
            Dimmer.SetTarget(isPlayable ? 1f : DimPercentage);
        }

        /// <summary>
        /// Order is clear dimming, change the cost, recalculate colours, then reapply dimming, so
        /// the recalculation runs while no dimming is applied.
        /// </summary>
        public void ModifySunCost(int delta)
        {
            Dimmer.ClearDimmer();
            Frame.ModifySunCost(delta);
            Dimmer.RecalculateColorValues();
            Dimmer.ReapplyDimmer();
        }

        /// <summary>
        /// SetPlayable(false) first targets DimPercentage, and the explicit target of 1 then
        /// overrides it. The card ends undimmed with both overlays off.
        /// </summary>
        public void ClearPlayabilityHighlights()
        {
            SetPlayable(false);
            SetIsOverActiveTarget(false);
            Dimmer.SetTarget(1f);

        }

        public void SetTargetState(TargetState state)
        {
            if (TargetIcon != null)
            {
                TargetIcon.SetState(state);
            }
        }

        /// <summary>
        /// Stored even without an overlay, so the reveal-exit handler can restore it later.
        /// </summary>
        public void SetIsOverActiveTarget(bool isOverTarget)
        {
            ShouldGlowInHand = isOverTarget;
            if (null != OverActiveTargetOverlay)
            {
                OverActiveTargetOverlay.SetActive(ShouldGlowInHand);
            }
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            return Collider.OverlapPoint(point);
        }

        /// <summary>
        /// Distance is measured from the collider's world position to the given point.
        /// </summary>
        public bool HandleCardHover(Vector2 cardPosition)
        {
            bool overlaps = Overlaps(cardPosition);
            // Measures from the collider's offset centre in world space. Example: offset (0,1) on
            // an unscaled, unrotated card at (2,0) measures from (2,1).
            float distanceToCard = Vector2.Distance(Collider.transform.TransformPoint(Collider.offset), cardPosition);
            // Raised on every call, overlapping or not, with both the distance and the overlap
            // flag.
            CardHoverStateChanged(this, new CardHoverStateChangedEventArgs(distanceToCard, overlaps));

            return overlaps;
        }

        public void SetIsCardHoveringOver(bool isHoveredOver)
        {
            // Requires TargetIcon to be set.
            TargetIcon.IsHoveredOver = isHoveredOver;
        }

        public EntityGestureData CreateGestureData(Vector2 position)
        {
            return new EntityGestureData
            {
                TargetEntity = CardId
            };
        }

        public void HandlePlayedToBoard(LaneType laneType)
        {
            // Shrinks VisualAttachment, the avatar's parent, to 0.75 rather than the avatar, so
            // the avatar's own preserved scale still applies inside it.
            VisualAttachment.transform.localScale = AvatarShrink;
            if (Avatar != null)
            {
                Avatar.HandlePlayedToBoard();
            }
            if (Frame != null)
            {
                Frame.HandlePlayedToBoard();
                Frame.SetGroundSprite(laneType);
            }
            InHandSprite.SetActive(false);

            PlayCardBackToBoard();
            DisableDimmer();
        }

        public void HandlePlayedToBoardFaceDown(LaneType laneType)
        {
            // Face-down placement shows the gravestone and the frame's face-down side with the
            // lane's ground sprite, and hides the avatar.
            if (Gravestone != null)
            {
                Gravestone.Show();
            }

            if (Frame != null)
            {
                Frame.ShowFacedown();
                Frame.SetGroundSprite(laneType);
            }

            if (CardBack != null)
            {
                CardBack.HandlePlayedToBoard();
            }
            InHandSprite.SetActive(false);

            if (Avatar != null)
            {
                Avatar.Hide();
            }

            DisableDimmer();
        }

        /// <summary>
        /// With a gravestone, the reveal action is queued once on its start-reveal signal before
        /// the gravestone hides. Without one, the action runs at once.
        /// </summary>
        public void HandleDiedAsGravestone(Action startRevealAction)
        {
            if (Gravestone != null)
            {
                VisualAttachment.transform.localScale = AvatarShrink;
                Gravestone.GetStartRevealSignal().AddOnce(startRevealAction);
                Gravestone.Hide();
            }
            else
            {
                startRevealAction();
            }
        }

        public void HandleTurnFaceDownOnBoard()
        {
            // Unlike HandlePlayedToBoardFaceDown, this sets no ground sprite and leaves the card
            // back and in-hand sprite alone. It also calls the frame's
            // SetTextElementVisibility(false, true).
            if (Gravestone != null)
            {
                Gravestone.Show();
            }
            if (Frame != null)
            {
                Frame.ShowFacedown();
                Frame.SetTextElementVisibility(false, true);
            }
            if (Avatar != null)
            {
                Avatar.Hide();
            }

            DisableDimmer();
        }

        public void HandleShownAsProgressionNode()
        {
            VisualAttachment.transform.localScale = AvatarShrink;
            if (Avatar != null)
            {
                Avatar.PlayIdle();
            }
            InHandSprite.SetActive(false);
            if (Frame != null)
            {
                // The whole frame GameObject is deactivated, leaving only the shrunken, idling
                // avatar.
                Frame.GetGameObject().SetActive(false);
            }
        }

        public void HandleCardBecameEffectSource()
        {

        }

        public void HandlePlayedAsOneTimeEffect()
        {
            InHandSprite.SetActive(false);
        }

        public void Reveal()
        {
            // Shows the avatar the same way a face-up board placement does, but leaves the
            // gravestone, card back and Dimmer untouched.
            if (Frame != null)
            {
                Frame.Reveal();
            }
            VisualAttachment.transform.localScale = AvatarShrink;
            if (Avatar != null)
            {
                Avatar.HandlePlayedToBoard();
            }
            InHandSprite.SetActive(false);
        }

        public void CardReveal()
        {
            // Acts only when a frame exists. The in-hand sprite then stays off until
            // HandleCardRevealExit turns it back on.
            if (Frame != null)
            {
                Frame.CardReveal();
                InHandSprite.SetActive(false);
            }
        }

        private void HandleCardRevealExit(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            // Runs when the frame's animator leaves the reveal state, restoring the in-hand sprite
            // and the overlay's remembered glow.
            InHandSprite.SetActive(true);
            if (null != OverActiveTargetOverlay)
            {
                OverActiveTargetOverlay.SetActive(ShouldGlowInHand);
            }
        }

        private void HandleCardRevealEnter(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            if (null != OverActiveTargetOverlay)
            {
                OverActiveTargetOverlay.SetActive(false);
            }
        }

        private void RegisterCardRevealCallbacks()
        {
            // Frame must already be set. The exit handler is added only if none is registered for
            // the reveal state, while the enter handler is added on every call.
            StateMachineBehaviourListener listener = Frame.GetStateChangeListener();
            if (listener != null)
            {
                if (!listener.IsExitActionRegistered(AnimatorStates.CardRevealState.Id))
                {
                    listener.RegisterExitAction(AnimatorStates.CardRevealState.Id, HandleCardRevealExit);
                }
                listener.RegisterEnterAction(AnimatorStates.CardRevealState.Id, HandleCardRevealEnter);
            }
        }

        private void UnregisterCardRevealCallbacks()
        {
            // Guarded because OnDestroy can run on a card whose frame was never set.
            if (Frame != null && Frame.GetStateChangeListener() != null)
            {
                StateMachineBehaviourListener listener = Frame.GetStateChangeListener();
                listener.UnRegisterExitAction(AnimatorStates.CardRevealState.Id, HandleCardRevealExit);
                listener.UnRegisterEnterAction(AnimatorStates.CardRevealState.Id, HandleCardRevealEnter);
            }
        }

        public void StartFullscreenAnimation()
        {
            FullscreenStartSignal.Dispatch();
        }

        public void StopFullscreenAnimation()
        {
            FullscreenStopSignal.Dispatch();
        }
    }
}
