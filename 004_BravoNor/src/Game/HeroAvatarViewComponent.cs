/*
 * Drives a hero avatar's Animator by sending every parameter write through a small state machine.
 * Parameters are written to the Animator only by the handlers registered for the Hidden-to-Visible
 * reveal and for Visible-to-Visible updates; the armor transitions change state without touching
 * the Animator. Each public action maps to one trigger or integer parameter and funnels into
 * SetAnimationTrigger or SetAnimationInteger. Triggers go to MusicSynchComponent first when one is
 * attached; otherwise they go straight to the state machine and the speed modifier is reset.
 * Update adds random idle variations while the regular idle plays. Awake fetches the components
 * and registers the transitions, so it must run before any of this.
 */
using UnityEngine;
using BravoNor.Common;
using BravoNor.Utilities;
using System;

namespace BravoNor.Game
{
    [RequireComponent (typeof(Animator))]
    [RequireComponent (typeof(StateMachineBehaviourListener))]
    public class HeroAvatarViewComponent : strange.extensions.mediation.impl.View, HeroAvatarView
    {
        /// <summary>
        /// Optional; when it is unassigned, GetHeroProjectilePosition falls back to this object's
        /// own position.
        /// </summary>
        public Transform MuzzleOrigin;
        public string BlockPrefabPath = string.Empty;
        /// <summary>
        /// Average Idle2 plays per minute: Update rolls an integer from 0 to 59 once a second and
        /// fires Idle2 when the roll is below this value, so 5 gives a 5-in-60 chance each second.
        /// </summary>
        public int Idle2TimesPerMinute = 5;
        /// <summary>
        /// Average quirky idle plays per minute, using the band of rolls just above Idle2's; with
        /// the defaults 5 and 2, rolls 5 and 6 fire it.
        /// </summary>
        public int IdleQuirkyTimesPerMinute = 2;

        public enum States
        {
            Hidden,
            Visible,
            ArmoredImmobile
        };

        public enum Transitions
        {
            TheBigReveal,
            StayRevealed,
            ArmorUp,
            ArmorDown
        };

        private Animator Animator;
        private StateMachineBehaviourListener StateChangeListener;
        private MusicSynchComponent MusicSynchComponent;
        private AnimatorSpeedController AnimatorSpeedController;

        /// <summary>
        /// Gates Animator writes by avatar state; its transitions and their handlers are registered
        /// in Awake.
        /// </summary>
        private readonly AvatarStateMachine<States, Transitions> SafetyMachine = new AvatarStateMachine<States, Transitions>();
        /// <summary>
        /// Seconds counted toward the next once-per-second idle roll; it grows only while the
        /// regular idle is active and keeps its value otherwise.
        /// </summary>
        private float TimeSinceIdleAnimationChange;
        /// <summary>
        /// The last idle type set other than IdleThinking, which ResetIdleToRegularOrTension
        /// restores.
        /// </summary>
        private IdleType DefaultIdleType;

        protected override void Awake()
        {
            base.Awake();
            Animator = GetComponent<Animator>();
            StateChangeListener = GetComponent<StateMachineBehaviourListener> ();
            StateChangeListener.SetAnimator(Animator);
            MusicSynchComponent = GetComponent<MusicSynchComponent>();
            // May be null; the branch without music sync below checks it before use, so a hero
            // lacking both components simply skips the speed reset there.
            AnimatorSpeedController = this.GetComponentOrDefault<AnimatorSpeedController>();

            // Enter and Idle triggers travel as TheBigReveal, which moves the avatar from Hidden
            // to Visible and applies the parameter; it is the only transition registered from
            // Hidden.
            SafetyMachine.AddEventHandler(States.Hidden, Transitions.TheBigReveal, States.Visible, InterpretArgsMeta);
            SafetyMachine.AddEventHandler(States.Visible, Transitions.StayRevealed, States.Visible, InterpretArgsMeta);
            // The armor transitions only change state, since DoNothing leaves the Animator
            // untouched; no StayRevealed handler is registered from ArmoredImmobile.
            SafetyMachine.AddEventHandler(States.Visible, Transitions.ArmorUp, States.ArmoredImmobile, DoNothing);
            SafetyMachine.AddEventHandler(States.ArmoredImmobile, Transitions.ArmorDown, States.Visible, DoNothing);
        }

        public void Update()
        {
            // Reads the Animator parameter directly, so idle variations are rolled only while the
            // idle type parameter equals IdleRegular.
            if (Animator.GetInteger (AnimatorParameters.IdleType.Id) == (int)IdleType.IdleRegular) {
                TimeSinceIdleAnimationChange += Time.deltaTime;

                if (TimeSinceIdleAnimationChange > 1.0f) {
                    TimeSinceIdleAnimationChange = 0.0f;

                    // The integer overload of Range excludes its upper bound, so the roll is 0 to
                    // 59, taken once per second; this makes the two thresholds average counts per
                    // minute.
                    int value = UnityEngine.Random.Range (0, 60);

                    // Both variations go through SetAnimationTrigger, so they travel as
                    // StayRevealed and pass through music sync like any other trigger.
                    if (value < Idle2TimesPerMinute) {
                        SetAnimationTrigger (AnimatorParameters.Idle2Trigger.Id);
                    } else if (value < Idle2TimesPerMinute + IdleQuirkyTimesPerMinute) {
                        SetAnimationTrigger (AnimatorParameters.IdleQuirkyTrigger.Id);
                    }
                }
            }
        }

        public void SetIdle(IdleType idleType)
        {
            // IdleThinking is applied but not remembered, so ResetIdleToRegularOrTension can
            // return to the idle that was in place before thinking began.
            if (idleType != IdleType.IdleThinking) {
                DefaultIdleType = idleType;
            }

            SetAnimationInteger(AnimatorParameters.IdleType.Id, (int)idleType);
        }

        public void ResetIdleToRegularOrTension()
        {
            SetAnimationInteger(AnimatorParameters.IdleType.Id, (int)DefaultIdleType);
        }

        public void TakeDamage()
        {
            SetAnimationTrigger(AnimatorParameters.DamagedTrigger.Id);
        }

        public void TakeMassiveDamage()
        {
            SetAnimationTrigger(AnimatorParameters.DamagedMassiveTrigger.Id);
        }

        public void HeadNod()
        {
            SetAnimationTrigger(AnimatorParameters.HeadNodTrigger.Id);
        }

        public void Celebrate()
        {
            SetAnimationTrigger(AnimatorParameters.CelebrateTrigger.Id);
        }

        public void Whoa()
        {
            SetAnimationTrigger(AnimatorParameters.WhoaTrigger.Id);
        }

        public void PlaySelectScreenAnimation()
        {
            SetAnimationTrigger(AnimatorParameters.IdleTrigger.Id);
        }

        public void PrimaryPowerActivate()
        {
            SetAnimationTrigger(AnimatorParameters.PrimaryPowerTrigger.Id);
        }

        public void SecondaryPowerActivate()
        {
            SetAnimationTrigger(AnimatorParameters.SecondaryPowerTrigger.Id);
        }

        public void HandleBlock()
        {
            SetAnimationTrigger(AnimatorParameters.BlockTrigger.Id);
        }

        public void HandleLose()
        {
            SetAnimationTrigger(AnimatorParameters.LoseTrigger.Id);
        }

        public void HandleWin()
        {
            SetAnimationTrigger(AnimatorParameters.WinTrigger.Id);
        }

        public string GetBlockPrefabPath()
        {
            return BlockPrefabPath;
        }

        public void ArmorUp()
        {
            SafetyMachine.Event(Transitions.ArmorUp, null);
        }

        public void ArmorDown()
        {
            // The state returns to Visible before the exit trigger is sent, because the trigger
            // travels as StayRevealed, whose only registered handler is from Visible.
            SafetyMachine.Event(Transitions.ArmorDown, null);
            SetAnimationTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        public void SetAnimationTrigger(int animTriggerId)
        {
            var transition = Transitions.StayRevealed;
            // Enter and Idle triggers are the reveal out of Hidden; every other trigger is sent as
            // an update to an already Visible avatar.
            if (animTriggerId == AnimatorParameters.EnterTrigger.Id ||
                animTriggerId == AnimatorParameters.IdleTrigger.Id)
            {
                transition = Transitions.TheBigReveal;
            }

            // With music sync attached, firing is handed to it as a callback that sends the
            // trigger through the state machine and then updates the animator speed for that
            // trigger.
            if (MusicSynchComponent != null)
            {
                MusicSynchComponent.CheckMusicDelayForAnimatorTrigger(animTriggerId,
                    () => SetAnimatorTrigger(transition, animTriggerId));
            }
            else
            {
                SafetyMachine.Event(transition,
                    new AvatarStateMachine<States, Transitions>.ArgMeta()
                    {
                        ParameterId = animTriggerId,
                        Trigger = true
                    });
                // When a trigger bypasses music sync, the MusicSynch speed modifier is reset to 1.
                if (AnimatorSpeedController != null)
                {
                    AnimatorSpeedController.SetModifier("MusicSynch", 1);
                }
            }
        }

        /// <summary>
        /// Callback target for MusicSynchComponent; it is only passed when that component exists,
        /// which covers the dereference below.
        /// </summary>
        private void SetAnimatorTrigger(Transitions transition, int paramId)
        {
            SafetyMachine.Event(transition,
                new AvatarStateMachine<States, Transitions>.ArgMeta()
                {
                    ParameterId = paramId,
                    Trigger = true
                });
            MusicSynchComponent.UpdateAnimatorSpeed(Animator, AnimatorSpeedController, paramId);
        }

        /// <summary>
        /// Integer writes always travel as StayRevealed, so only the handler registered from
        /// Visible writes them; SetIdle and ResetIdleToRegularOrTension set the idle type through
        /// here.
        /// </summary>
        public void SetAnimationInteger(int integerId, int value)
        {
            SafetyMachine.Event(
                Transitions.StayRevealed,
                new AvatarStateMachine<States, Transitions>.ArgMeta()
                {
                    ParameterId = integerId,
                    Integer = value
                }
            );
        }

        public void RegisterForAnimationExitAction (int id, EventHandler<StateMachineBehaviourListener.AnimatorEventArgs> handleTimelineEnded)
        {
            StateChangeListener.RegisterExitAction(id, handleTimelineEnded);
        }

        public void UnRegisterForAnimationExitAction (int id, EventHandler<StateMachineBehaviourListener.AnimatorEventArgs> handleTimelineEnded)
        {
            StateChangeListener.UnRegisterExitAction(id, handleTimelineEnded);
        }

        public GameObject GetGameObject ()
        {
            return this.gameObject;
        }

        public bool Overlaps (Vector2 point)
        {
            // Heroes don't overlap anything until they are clickable in the future
            return false;
        }

        public Vector3 GetHeroProjectilePosition()
        {
            return MuzzleOrigin != null ? MuzzleOrigin.position : transform.position;
        }

        /// <summary>
        /// Applies the first value present, checking Integer, Boolean, Float, then Trigger; for
        /// example, the ArgMeta from SetAnimationInteger carries only Integer, so SetInteger is
        /// called.
        /// </summary>
        private void InterpretArgsMeta(AvatarStateMachine<States, Transitions>.ArgMeta barf)
        {
            if (barf.Integer.HasValue)
            {
                Animator.SetInteger(barf.ParameterId, barf.Integer.Value);
            }
            else if (barf.Boolean.HasValue)
            {
                Animator.SetBool(barf.ParameterId, barf.Boolean.Value);
            }
            else if (barf.Float.HasValue)
            {
                Animator.SetFloat(barf.ParameterId, barf.Float.Value);
            }
            else if (barf.Trigger)
            {
                Animator.SetTrigger(barf.ParameterId);
            }
        }

        private void DoNothing(AvatarStateMachine<States, Transitions>.ArgMeta barf)
        {
        }

        #region HeroAvatarView implementation

        public string PrefabPath { get; set; }

        #endregion
    }
}
