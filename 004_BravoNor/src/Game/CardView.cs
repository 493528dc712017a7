/*
 * Declares the main card view, which merges the target, precache and view-object contracts. Its
 * parts (avatar, frame, card back, target icon, gravestone) are attached through setters, and most
 * are read back through getters. It raises a hover-state event. It also has methods for showing
 * the card in hand, on the board face up or face down, as a gravestone, as a progression node, as
 * a one-time effect, and for inspection.
 */
using System;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// CardTarget already extends AbilityGrantableTarget, HealthTarget and ViewObject, so those
    /// contracts also arrive through it.
    /// </summary>
    public interface CardView : PrecacheableResource, PositionedTarget, AbilityGrantableTarget, CardTarget, HealthTarget, TargetableViewObject, ViewObject
    {
        event EventHandler<CardHoverStateChangedEventArgs> CardHoverStateChanged;

        int GetCardEntityId();

        void SetCardEntityId(int cardEntityId);

        GameObject NewMarker { get; set; }

        void SetAvatar(CardAvatarView avatar);

        CardAvatarView GetAvatar();

        void SetFrame(CardFrameView frame);

        CardFrameView GetFrame();

        void SetCardBack(CardBackView cardBack);

        CardBackView GetCardBack();

        /// <summary>
        /// The target icon has a setter but no matching getter, unlike the avatar, frame, card back
        /// and gravestone.
        /// </summary>
        void SetTargetIcon(TargetIconView targetIcon);

        void SetGravestone(GravestoneView gravestone);

        GravestoneView GetGravestone();

        void SetInHandSpriteAsset(Sprite desiredSprite);

        void AddChild(ViewObject view);

        CardVisualEffectManager GetVisualEffectManager();

        Dimmer GetDimmer();

        void ResetState();

        void SetIdleSpeed(float speed);

        Vector3 GetDesiredScale();

        Vector3 GetDesiredAvatarScale();

        AttackAnimationFactory GetAttackAnimationFactory();
        void SetPosition(Vector3 position);
        void OnCardLoaded(CardData cardData);
        void HideInHand();
        void ShowInHand();
        void ShowForInspection();
        void TransformOnBoard(bool isFacedown, LaneType laneType);
        void TurnFaceDownOnBoard();
        void HandlePlayedToBoard(LaneType laneType);
        void HandlePlayedToBoardFaceDown(LaneType laneType);
        /// <summary>
        /// Takes an Action named startRevealAction, which the caller supplies for the reveal step.
        /// </summary>
        void HandleDiedAsGravestone(Action startRevealAction);
        void HandleShownAsProgressionNode();
        void HandlePlayedAsOneTimeEffect();
        void Reveal();
        void SetIsOverActiveTarget(bool isOverTarget);
        void SetPlayable(bool isPlayable);
        /// <summary>
        /// Takes a delta, as CardFrameView.ModifySunCost does.
        /// </summary>
        void ModifySunCost(int delta);

        void CardReveal();

        void SetIsCardHoveringOver(bool isHoveredOver);
    }
}
