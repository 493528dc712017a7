/*
 * A Unity component that builds looping attack and block animations for a card. Both requests go
 * through one helper that asks the supplied factory for a LoopableAttackAnimation and fills it
 * from the component's two inspector flags.
 */
using System;
using UnityEngine;

namespace BravoNor.Game
{
	public class AttackComponent : MonoBehaviour, AttackAnimationFactory
	{
		public bool IsMelee;

		public bool DoAllDamageInOneShot = true;

		public AttackAnimation CreateAttackAnimation(CardView source, int damage, EffectAnimationFactory factory)
		{
			// One-shot damage needs no repeats. Otherwise there is one loop per extra damage
			// point: damage 3 gives 2 loops, and damage 0 gives -1, which the helper clamps to 0.
			int numLoops = (DoAllDamageInOneShot ? 0 : (damage - 1));
			return CreateLoopableAnimation(source, factory, numLoops);
		}

		public AttackAnimation CreateBlockAnimation(CardView source, EffectAnimationFactory factory)
		{
			// Block animations never repeat.
			return CreateLoopableAnimation(source, factory, 0);
		}

		private AttackAnimation CreateLoopableAnimation(CardView source, EffectAnimationFactory factory, int numLoops)
		{
			LoopableAttackAnimation loopableAttackAnimation = factory.CreateEffectAnimation<LoopableAttackAnimation>();
			loopableAttackAnimation.SourceCardId = source.GetCardEntityId();
			loopableAttackAnimation.AnimParam = AnimatorParameters.AttackTrigger;
			loopableAttackAnimation.State = (IsMelee ? AnimatorStates.AttackState : AnimatorStates.AttackSubState);
			loopableAttackAnimation.IsAllDamageInOneShot = DoAllDamageInOneShot;
			loopableAttackAnimation.LoopsRemaining = Math.Max(0, numLoops);
			return loopableAttackAnimation;
		}
	}
}
