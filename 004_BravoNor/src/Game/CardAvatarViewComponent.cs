/*
 * Drives a card avatar's animations and effect lookups on its game object. Awake gathers the
 * animator, the state listener, the event listeners and the factory components, adding defaults
 * where a component is missing, and queues the effect and buff factories for precaching. Animation
 * requests go through SetTrigger, which sets the idle speed parameter and then either fires the
 * trigger directly or lets a music sync component delay it. Animation events reach other code
 * through AnimationEventSignal and are built either from a plain event type or from the effect
 * factory whose event id matches. The component also places one-time effects at fixed screen
 * anchors.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Game
{
    [RequireComponent( typeof( Animator ) )]
    [RequireComponent( typeof( StateMachineBehaviourListener ) )]
    [RequireComponent( typeof( AnimationRepeater ) )]
    [RequireComponent( typeof( Colorizer ) )]
    public class CardAvatarViewComponent : View, PrecacheableResource, CardAvatarView
    {
        /// <summary>
        /// World-space anchors for one-time effects: x 0 and y 0 for the middle of the screen, y -2
        /// for the local player's side and y 4 for the opponent's side.
        /// </summary>
        private const float MIDDLE_SCREEN_X = 0.0f;
        private const float MIDDLE_SCREEN_Y = 0.0f;
        private const float OPPONENT_SIDE_Y_ANCHOR = 4f;
        private const float LOCAL_SIDE_Y_ANCHOR = -2f;
        /// <summary>
        /// Key under which SetAttackSpeed stores its speed modifier, separate from the "MusicSynch"
        /// key that SetTrigger sets.
        /// </summary>
        private const string ATTACK_SPEED_MODIFIER_KEY = "AttackSpeed";

        public bool UsesBidirectionalAbility;
        public OneTimeEffectAnchorTypeX OneTimeEffectAnchorX;
        public OneTimeEffectAnchorTypeY OneTimeEffectAnchorY;

        private Animator Animator;
        private StateMachineBehaviourListener StateChangeListener;
        private List<CardAvatarAnimationEventListener>  AnimationEventListeners;
        private List<EffectVisualFactory> EffectFactories;
        private List<PersistentVisualFactory> PersistentVisualFactories;
        private AttackAnimationFactory AttackAnimationFactory;
        private BuffAnimationFactory BuffAnimationFactory;
        private RemoveGrantAbilityAnimationFactory RemoveGrantAbilityAnimationFactory;
        private Colorizer Colorizer;
        private MusicSynchComponent MusicSynchComponent;
        private AnimatorSpeedController AnimatorSpeedController;

        [NonSerialized]
        public string PrefabPath; //set by the factory after instantiation

        readonly Signal<AnimationEventData> AnimationEventSignal = new Signal<AnimationEventData>();
        readonly List<PrecacheableResource> PrecacheableResources = new List<PrecacheableResource>();
        /// <summary>
        /// Speed to apply whenever idle plays; it is stored so it survives while another animation
        /// is running.
        /// </summary>
        float DesiredIdleSpeed = 1f;
        /// <summary>
        /// Number of precache callbacks still outstanding.
        /// </summary>
        int PrecacheCount = 0;

        protected override void Awake()
        {
            base.Awake();
            Colorizer = GetComponent<Colorizer>();
            MusicSynchComponent = GetComponent<MusicSynchComponent>();
            // Added if no speed controller is present, so SetAttackSpeed and SetTrigger use it
            // without a check.
            AnimatorSpeedController = MonoBehaviorExtensions.GetComponentOrDefault<AnimatorSpeedController>( this );

            SetupAnimatorEventListeners();
            SetupEffectVisualFactories();
            SetupAnimationFactories();
        }

        private void SetupAnimatorEventListeners()
        {
            Animator = GetComponent<Animator>();
            StateChangeListener = GetComponent<StateMachineBehaviourListener>();
            StateChangeListener.SetAnimator( Animator );

            // Reapplies the desired idle speed each time the animator enters the idle state.
            StateChangeListener.RegisterEnterAction( AnimatorStates.IdleState.Id, HandleEnterIdleState );

            AnimationEventListeners = new List<CardAvatarAnimationEventListener>( GetComponents<CardAvatarAnimationEventListener>() );
        }

        private void SetupEffectVisualFactories()
        {
            // Runs before the factories are gathered, so any component it adds is seen by
            // GetComponents.
            this.GetComponentOrDefault<HealEffectVisualFactory, HealEffectVisualFactory>();

            EffectFactories = new List<EffectVisualFactory>( GetComponents<EffectVisualFactory>() );

            foreach( EffectVisualFactory factory in EffectFactories ) {
                // Every effect factory is also precached.
                PrecacheableResources.Add( factory );
            }

            PersistentVisualFactories = new List<PersistentVisualFactory>( GetComponents<PersistentVisualFactory>() );
        }

        private void SetupAnimationFactories()
        {
            // A missing buff, attack or remove-grant factory is replaced by BuffComponent,
            // AttackComponent or NullRemoveGrantAbilityAnimationFactory, and the getters below
            // return those defaults.
            BuffAnimationFactory = this.GetComponentOrDefault<BuffAnimationFactory, BuffComponent>();
            AttackAnimationFactory = this.GetComponentOrDefault<AttackAnimationFactory, AttackComponent>();
            RemoveGrantAbilityAnimationFactory = this.GetComponentOrDefault<RemoveGrantAbilityAnimationFactory, NullRemoveGrantAbilityAnimationFactory>();

            // The buff factory joins the effect factories in the precache list.
            PrecacheableResources.Add( BuffAnimationFactory );
        }

        public void Precache( ResourceCache cache, Action onCached )
        {
            // The counter is set to the full count before any resource starts, so a callback fired
            // during the loop cannot reach zero early; with three effect factories and the buff
            // factory, onCached runs after the fourth callback.
            PrecacheCount = PrecacheableResources.Count;

            foreach( PrecacheableResource resource in PrecacheableResources ) {
                resource.Precache( cache, () => HandleResourceCached( onCached ) );
            }
        }

        void HandleResourceCached( Action onAllCached )
        {
            PrecacheCount--;

            if( PrecacheCount == 0 ) {
                onAllCached();
            }
        }

        public void ResetState()
        {
            // Forwards the reset to every animation event listener on this object.
            foreach( CardAvatarAnimationEventListener listener in AnimationEventListeners ) {
                listener.ResetState();
            }
        }

        public void HandlePlayedToBoard()
        {
            SetTrigger( AnimatorParameters.EnterTrigger );
        }

        public void PlayIdle()
        {
            SetTrigger( AnimatorParameters.IdleTrigger );
        }

        public void TakeDamage()
        {
            SetTrigger( AnimatorParameters.DamagedTrigger );
        }

        public void Die()
        {
            SetTrigger( AnimatorParameters.DieTrigger );
        }

        public void Hide()
        {
            SetTrigger( AnimatorParameters.HiddenTrigger );
        }

        public void ShowForInspection()
        {
            SetTrigger( AnimatorParameters.InspectTrigger );
        }

        /// <summary>
        /// The speed is applied at once only in a settled idle state; otherwise it waits for the
        /// idle trigger or the next entry into idle.
        /// </summary>
        public void SetIdleSpeed( float speed )
        {
            DesiredIdleSpeed = speed;

            bool shouldSetIdleSpeed = ShouldSetIdleSpeed();

            if( shouldSetIdleSpeed ) {
                UpdateIdleSpeedAnimatorParameter( speed );
            }
        }

        bool ShouldSetIdleSpeed()
        {
            // Checks layer 0 only: the current state must be idle and no transition may be under
            // way.
            AnimatorStateInfo stateInfo = Animator.GetCurrentAnimatorStateInfo( 0 );
            bool isInIdleState = stateInfo.shortNameHash == AnimatorStates.IdleState.Id;
            bool isInTransition = Animator.IsInTransition( 0 );

            return isInIdleState && !isInTransition;
        }

        public void SetAttackSpeed( float speed )
        {
            // Only the attack speed modifier changes here; idle speed is handled separately
            // through the animator parameter.
            AnimatorSpeedController.SetModifier( ATTACK_SPEED_MODIFIER_KEY, speed );
        }

        void UpdateIdleSpeedAnimatorParameter( float speed )
        {
            Animator.SetFloat( AnimatorParameters.IdleSpeed.Id, speed );
        }

        public void PositionAsOneTimeEffect( bool isLocalPlayerPlants )
        {
            // X and y are anchored independently; anchor types not handled below leave that
            // coordinate unchanged.
            AnchorXPosition( OneTimeEffectAnchorX );
            AnchorYPosition( OneTimeEffectAnchorY, isLocalPlayerPlants );
        }

        public bool IsBidirectionAbilityAnimation()
        {
            return UsesBidirectionalAbility;
        }

        void AnchorXPosition( OneTimeEffectAnchorTypeX anchorType )
        {
            switch( anchorType ) {
                case OneTimeEffectAnchorTypeX.MiddleScreenPosition: {
                    transform.position = new Vector3( MIDDLE_SCREEN_X, transform.position.y, transform.position.z );
                    break;
                }
                default: {
                    break;
                }
            }
        }

        void AnchorYPosition( OneTimeEffectAnchorTypeY anchorType, bool isLocalPlayerPlants )
        {
            switch( anchorType ) {
                case OneTimeEffectAnchorTypeY.MiddleScreenPosition: {
                    transform.position = new Vector3( transform.position.x, MIDDLE_SCREEN_Y, transform.position.z );
                    break;
                }
                case OneTimeEffectAnchorTypeY.PlantSide: {
                    // The plant side is y -2 when the local player plays plants and y 4 otherwise.
                    float y = isLocalPlayerPlants ? LOCAL_SIDE_Y_ANCHOR : OPPONENT_SIDE_Y_ANCHOR;
                    transform.position = new Vector3( transform.position.x, y, transform.position.z );
                    break;
                }
                case OneTimeEffectAnchorTypeY.ZombieSide: {
                    // The zombie side mirrors it: with isLocalPlayerPlants false it is y -2, the
                    // local side.
                    float y = isLocalPlayerPlants ? OPPONENT_SIDE_Y_ANCHOR : LOCAL_SIDE_Y_ANCHOR;
                    transform.position = new Vector3( transform.position.x, y, transform.position.z );
                    break;
                }
                default: {
                    break;
                }
            }
        }

        public Signal<AnimationEventData> GetAnimationEventSignal()
        {
            return AnimationEventSignal;
        }

        public AttackAnimationFactory GetAttackAnimationFactory()
        {
            return AttackAnimationFactory;
        }

        public BuffAnimationFactory GetBuffAnimationFactory()
        {
            return BuffAnimationFactory;
        }

        public RemoveGrantAbilityAnimationFactory GetRemoveGrantAbilityAnimationFactory()
        {
            return RemoveGrantAbilityAnimationFactory;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public Animator GetAnimator()
        {
            return Animator;
        }

        public StateMachineBehaviourListener GetStateChangeListener()
        {
            return StateChangeListener;
        }

        public void TriggerAnimation( AnimationEventType type )
        {
            // A plain trigger carries event id 0 and always applies the target reaction.
            AnimationEventData animationEventData = new AnimationEventData
            {
                EventType = type,
                EventId = 0,
                ApplyTargetReaction = true
            };
            AnimationEventSignal.Dispatch( animationEventData );
        }

        public void TriggerAnimationForSpecificEvent( int eventId )
        {
            // Effect visuals are notified before the listeners, and every listener gets the id
            // whether or not a factory matched.
            NotifyRelevantEffectVisuals( eventId );
            NotifyRelevantComponents( eventId );
        }

        void NotifyRelevantEffectVisuals( int eventId )
        {
            foreach( EffectVisualFactory factory in EffectFactories ) {
                if( factory.EventId == eventId ) {
                    AnimationEventData animationEventData = new AnimationEventData()
                    {
                        EventType = factory.EventType,
                        EventId = eventId,
                        ApplyTargetReaction = factory.ApplyTargetReaction
                    };
                    AnimationEventSignal.Dispatch( animationEventData );
                    // Only the first factory with this id dispatches; later matches are ignored.
                    return;
                }
            }
        }

        void NotifyRelevantComponents( int eventId )
        {
            foreach( CardAvatarAnimationEventListener listener in AnimationEventListeners ) {
                listener.HandleEvent( eventId );
            }
        }

        /// <summary>
        /// Returns the id of the first effect factory with this type, or 0 when no factory has it.
        /// </summary>
        public int GetEventIdForRequiredEvent( AnimationEventType type )
        {
            foreach( EffectVisualFactory factory in EffectFactories ) {
                if( factory.EventType == type ) {
                    return factory.EventId;
                }
            }
            return 0; //no match found
        }

        /// <summary>
        /// Both type and id must match; returns null when no factory fits.
        /// </summary>
        public EffectVisualFactory GetEffectVisualFactory( AnimationEventType type, int eventId )
        {
            foreach( EffectVisualFactory factory in EffectFactories ) {
                if( factory.EventType == type && factory.EventId == eventId ) {
                    return factory;
                }
            }
            return null;
        }

        public PersistentVisualFactory GetPersistentVisualFactory( AnimationEventType type, int eventId )
        {
            // Follows the same matching rule as GetEffectVisualFactory, over the persistent visual
            // factories.
            foreach( PersistentVisualFactory factory in PersistentVisualFactories ) {
                if( factory.EventType == type && factory.EventId == eventId ) {
                    return factory;
                }
            }
            return null;
        }

        public Colorizer GetColorizer()
        {
            return Colorizer;
        }

        public string GetPrefabPath()
        {
            // CardAvatarAssetTask sets this to the path that loaded, before the avatar joins the
            // shell.
            return PrefabPath;
        }

        /// <summary>
        /// Returns false for every point.
        /// </summary>
        public bool Overlaps( Vector2 point )
        {
            return false;
        }

        public void SetTrigger( AnimationParameter parameter )
        {
            // Idle plays at the desired speed; every other trigger resets the idle speed parameter
            // to 1.
            if( parameter == AnimatorParameters.IdleTrigger ) {
                UpdateIdleSpeedAnimatorParameter( DesiredIdleSpeed );
            }
            else {
                UpdateIdleSpeedAnimatorParameter( 1f ); //forcing non idle animations back to full speed
            }

            // With a music sync component, that component decides when the trigger fires and then
            // updates the animator speed; without one, the trigger fires at once and the
            // "MusicSynch" modifier is reset to 1.
            if( MusicSynchComponent != null ) {
                MusicSynchComponent.CheckMusicDelayForAnimatorTrigger( parameter.Id, () => SetAnimatorTrigger( parameter.Id ) );
            }
            else {
                Animator.SetTrigger( parameter.Id );
                AnimatorSpeedController.SetModifier( "MusicSynch", 1f );
            }
        }

        private void SetAnimatorTrigger( int paramId )
        {
            Animator.SetTrigger( paramId );
            // Runs as the music sync callback, so the speed update follows the trigger it fires.
            MusicSynchComponent.UpdateAnimatorSpeed( Animator, AnimatorSpeedController, paramId );
        }

        void HandleEnterIdleState( object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs )
        {
            UpdateIdleSpeedAnimatorParameter( DesiredIdleSpeed );
        }
    }
}
