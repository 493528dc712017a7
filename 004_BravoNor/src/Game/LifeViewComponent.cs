/*
 * Shows a player's life counter: a health number, damage particles, a shield and a block meter,
 * all driven through the attached Animator's triggers and integer parameters. SetData seeds Health
 * from the entity's base max health, and SetHealth, TakeDamage and HealDamage adjust it, each
 * rewriting the text. BlockDamage stores the remaining shield count and plays the block trigger.
 * That count reaches the Animator only once the shield block state exits, through a listener that
 * removes itself. The meter methods build groups that pair a text animation with a fill animation,
 * separated by a configured delay.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using System;
using System.Globalization;
using BravoNor.Engine.Components;
using BravoNor.Engine;
using BravoNor.Common;

namespace BravoNor.Game
{
	[RequireComponent(typeof(Animator))]
	public class LifeViewComponent : View, LifeView
	{
		/// <summary>
		/// Key under which the mediator registers this view; it defaults to the ally slot and can
		/// be changed per instance.
		/// </summary>
		public NonEntityViewId ViewId = NonEntityViewId.AllyLife;

		/// Handles showing the number of lives the player currently has.
		public TMPro.TextMeshPro CountUI;
		/// <summary>
		/// Displayed health, separate from the entity; SetHealth and TakeDamage keep it at or above
		/// zero.
		/// </summary>
		public int Health;
		public int Shield;

		public ParticleSystem HealthEmitter;

		public GameObject ShieldObject;
		public BlockMeterViewComponent BlockMeter;
		public BlockMeterAnimationProperties BlockMeterAnimationProperties;
		private Animator Animator;
		private StateMachineBehaviourListener StateMachineListenener;
		/// <summary>
		/// Count saved by BlockDamage and written to the Animator only when the block state exits.
		/// </summary>
		private int ShieldsRemaining;

		protected override void Awake ()
		{
			base.Awake ();

			Animator = GetComponent<Animator> ();
			// This component is fetched without a RequireComponent attribute, so the prefab must
			// also carry a StateMachineBehaviourListener for BlockDamage to work.
			StateMachineListenener = GetComponent<StateMachineBehaviourListener> ();
		}

		public void SetData(Entity playerEntity)
		{
			Health health = playerEntity.GetComponent<Health> ();
			// Starts from the base max health rather than current health, so a max of 20 shows 20.
			Health = health.MaxHealth.BaseValue;

			SetHealthText ();
		}


		public void SetHealth(int knownHealth)
		{
			// Skips redundant text updates; a value such as -3 is stored and shown as 0.
			if(Health != knownHealth)
			{
				Health = Mathf.Max(knownHealth, 0);
				SetHealthText();
			}
		}


		public void DoIntro()
		{
			Animator.SetTrigger (AnimatorParameters.EnterTrigger.Id);
		}


		private void SetHealthText()
		{
			CountUI.text = Health.ToString (CultureInfo.InvariantCulture);
		}


		public void BlockDamage(int shieldsRemaining)
		{
			// Registered before the trigger so the block state's exit is caught; the handler
			// unregisters itself, so each BlockDamage leads to one count update.
			StateMachineListenener.RegisterExitAction (AnimatorStates.ShieldBlockState.Id, 
				DecreaseShieldsRemaining);

			ShieldsRemaining = shieldsRemaining;
			Animator.SetTrigger (AnimatorParameters.BlockTrigger.Id);
		}


		private void DecreaseShieldsRemaining(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			StateMachineListenener.UnRegisterExitAction (AnimatorStates.ShieldBlockState.Id, 
				DecreaseShieldsRemaining);

			// Pushes the saved count only after the block state has exited; a later BlockDamage
			// before that point overwrites the saved count.
			Animator.SetInteger (AnimatorParameters.ShieldsRemaining.Id, ShieldsRemaining);
		}


		public void TakeDamage(int damage)
		{
			// Clamped at zero: Health 3 with damage 5 gives 0, while the emitter below still emits
			// 5 particles.
			Health = Math.Max (Health - damage, 0);
			SetHealthText ();

			Animator.SetTrigger (AnimatorParameters.DamagedTrigger.Id);
			HealthEmitter.Emit (damage);
		}


		public void HealDamage(Entity playerEntity, int healAmount)
		{
			Health health = playerEntity.GetComponent<Health> ();
			// Capped at base max health: 18 plus 5 with a max of 20 gives 20.
			Health = Mathf.Min (Health + healAmount, health.MaxHealth.BaseValue);
			SetHealthText ();

			Animator.SetTrigger (AnimatorParameters.HealedTrigger.Id);
		}


		public GameObject GetGameObject()
		{
			return gameObject;
		}


		public bool Overlaps(Vector2 point)
		{
			// Always reports no hit, so no point ever overlaps this view.
			return false;
		}


		public void DisableShield()
		{
			ShieldObject.SetActive (false);
			// Zeroes the Animator's shield count as well as hiding the shield object.
			Animator.SetInteger (AnimatorParameters.ShieldsRemaining.Id, 0);
		}


		public EffectAnimation CreateChargeMeterAnimation(EffectAnimationFactory factory, int meterValue, int chargeAmount)
		{
			// Charge is on a 0 to 100 scale here, so 25 becomes 0.25 for the text.
			BlockMeterTextAnimation textAnimation = CreateTextAnimation (factory, chargeAmount / 100f);

			// A meterValue of 40 gives a target fill of 0.4.
			float targetPercentage = (float)meterValue / 100f;
			ChargeBlockMeterAnimation meterAnimation = factory.CreateEffectAnimation<ChargeBlockMeterAnimation> ();
			meterAnimation.TargetPercentage = targetPercentage;
			meterAnimation.BlockMeter = BlockMeter;
			meterAnimation.AnimProperties = BlockMeterAnimationProperties;
			// Only the charge animation receives the counter's Animator; the activate version does
			// not.
			meterAnimation.LifeCounterAnimator = Animator;

			EffectAnimationGroup animationGroup = CreateAnimationGroup (factory, textAnimation, meterAnimation);
			return animationGroup;
		}


		public EffectAnimation CreateActivateMeterAnimation(EffectAnimationFactory factory, int chargeAmount)
		{
			BlockMeterTextAnimation textAnimation = CreateTextAnimation (factory, chargeAmount / 100f);

			ActivateBlockMeterAnimation meterAnimation = factory.CreateEffectAnimation<ActivateBlockMeterAnimation>();
			meterAnimation.BlockMeter = BlockMeter;
			meterAnimation.AnimProperties = BlockMeterAnimationProperties;

			EffectAnimationGroup animationGroup = CreateAnimationGroup (factory, textAnimation, meterAnimation);
			return animationGroup;
		}


		private EffectAnimationGroup CreateAnimationGroup(EffectAnimationFactory factory, 
			EffectAnimation textAnimation, EffectAnimation meterAnimation)
		{
			EffectAnimationGroup animationGroup = factory.CreateEffectAnimation<EffectAnimationGroup>();
			animationGroup.AddAnimation (textAnimation);
			animationGroup.AddAnimation (meterAnimation);
			// The text animation is added first and the meter second, and the group applies this
			// delay between them.
			animationGroup.DelayBetweenAnimations = BlockMeterAnimationProperties.DelayBetweenTextAndFill;

			return animationGroup;
		}


		private BlockMeterTextAnimation CreateTextAnimation(EffectAnimationFactory factory, float chargeAmount)
		{
			BlockMeterTextAnimation textAnimation = factory.CreateEffectAnimation<BlockMeterTextAnimation> ();
			textAnimation.AmountCharged = chargeAmount;
			textAnimation.BlockMeter = BlockMeter;
			textAnimation.AnimProperties = BlockMeterAnimationProperties;

			return textAnimation;
		}
	}
}
