/*
 * A board ability view that stands in wherever a card, target or health view is expected. It
 * implements the whole set of interfaces, but nearly every member is empty or returns a fixed
 * default: null, false, Vector3.zero or a new default value. Real data comes only from the entity
 * ID, the avatar found in Awake and its own game object. Each Create*Animation method asks the
 * given factory for a NullEffectAnimation, so callers get an animation object to queue rather than
 * null.
 */
using System;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	public class BoardAbilityView : MonoBehaviour, PrecacheableResource, PositionedTarget, AbilityGrantableTarget, CardTarget, HealthTarget, CardView, TargetableViewObject, ViewObject
	{
		private CardAvatarView Avatar;
		/// <summary>
		/// Starts at -1. GetCardEntityId returns it, and SetCardEntityId leaves it untouched, so
		/// code that needs a real ID must assign this public field directly.
		/// </summary>
		[HideInInspector]public int EntityId = -1;

		public GameObject NewMarker{get;set;}
		
		public void Awake()
		{
			// Looks up a CardAvatarViewComponent and stores it as a CardAvatarView. It is null if
			// the game object has no such component.
			this.Avatar = this.GetComponent<CardAvatarViewComponent>();
		}
		public int GetCardEntityId()
		{
			return this.EntityId;
		}
		public void SetCardEntityId(int cardEntityId)
		{
		}
		public void SetAvatar(CardAvatarView avatar)
		{}

		public CardAvatarView GetAvatar()
		{
			return this.Avatar;
		}

		public GameObject GetGameObject()
		{
			return this.gameObject;
		}

		public void SetFrame(CardFrameView frame)
		{}
		
		/// <summary>
		/// Returns null. For example, a BuffCardEffectAnimation that resolves to this view logs an
		/// error and completes without playing anything.
		/// </summary>
		public CardFrameView GetFrame()
		{
			return null;
		}
		
		public void SetCardBack(CardBackView cardBack)
		{}

		public CardBackView GetCardBack()
		{
			return null;
		}
		public void SetTargetIcon(TargetIconView targetIcon)
		{}
		
		public void SetGravestone(GravestoneView gravestone)
		{}

		public GravestoneView GetGravestone()
		{
			return null;
		}
		
		public void SetInHandSpriteAsset(Sprite desiredSprite)
		{

		}

		public void AddChild(ViewObject view)
		{}

		public CardVisualEffectManager GetVisualEffectManager()
		{
			return null;
		}

		public Dimmer GetDimmer()
		{
			return null;
		}

		public void ResetState()
		{}

		public void SetIdleSpeed(float speed)
		{}

		/// <summary>
		/// A zero scale is reported for both the view and its avatar.
		/// </summary>
		public Vector3 GetDesiredScale()
		{
			return Vector3.zero;
		}

		public Vector3 GetDesiredAvatarScale()
		{
			return Vector3.zero;
		}

		public AttackAnimationFactory GetAttackAnimationFactory()
		{
			return null;
		}

		public void SetPosition(Vector3 position)
		{}

		public void OnCardLoaded(CardData cardData)
		{}
		
		public void HideInHand()
		{}

		public void ShowInHand()
		{}

		public void ShowForInspection()
		{}

		public void TransformOnBoard(bool isFacedown, LaneType laneType)
		{}
		
		public void TurnFaceDownOnBoard()
		{}

		public void HandlePlayedToBoard(LaneType laneType)
		{}

		public void HandlePlayedToBoardFaceDown(LaneType laneType)
		{}

		public void HandleDiedAsGravestone(Action startRevealAction)
		{}

		public void HandleShownAsProgressionNode()
		{}

		public void HandlePlayedAsOneTimeEffect()
		{}

		public void Reveal()
		{}

		public void SetIsOverActiveTarget(bool isOverTarget)
		{}

		public void SetPlayable(bool isPlayable)
		{}

		public void ModifySunCost(int delta)
		{}

		public void CardReveal()
		{}

		public void SetIsCardHoveringOver(bool isHoveredOver)
		{}

        public event EventHandler<CardHoverStateChangedEventArgs> CardHoverStateChanged;
        public bool HandleCardHover(Vector2 cardPosition) {
            return false;
        }
		public void Precache(BravoNor.Common.ResourceCache cacher, Action onCached)
		{}

		/// <summary>
		/// Always false, so a point test never selects this view.
		/// </summary>
		public bool Overlaps(Vector2 point)
		{
			return false;
		}

		public void SetTargetState(TargetState state)
		{}

		/// <summary>
		/// Ignores the attacker, lane and utilities and returns the world origin.
		/// </summary>
		public Vector3 GetTargetPosition(CardView attacker, LaneViewController location, DamageVisualUtility utils)
		{
			return Vector3.zero;
		}

		public EntityGestureData CreateGestureData(Vector2 position)
		{
			// Returns a fresh default EntityGestureData for any position.
			return new EntityGestureData();
		}

		public void SetHealth(int knownHealth)
		{
		}

		/// <summary>
		/// Ignores the damage and health values and returns a NullEffectAnimation from the factory.
		/// The other Create*Animation methods below do the same with their own arguments.
		/// </summary>
		public EffectAnimation CreateTakeDamageAnimation(EffectAnimationFactory factory, int damage, int absoluteHealth, bool skipAvatarAnimation)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateHealAnimation(EffectAnimationFactory factory, int healAmount)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateAbilityGrantedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateAbilityRemovedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateBuffAnimation(EffectAnimationFactory factory, LocalCardChecker localCardChecker, int attackDelta, int healthDelta)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateMoveCardAnimation(EffectAnimationFactory factory, int targetLaneId, int oldLaneId, int orderInNewLane)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateSlowAnimation(EffectAnimationFactory factory)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}

		public EffectAnimation CreateTurnIntoGravestoneAnimation(EffectAnimationFactory factory, Engine.EntityState cardState)
		{
			return factory.CreateEffectAnimation<NullEffectAnimation>();
		}
	}
}
