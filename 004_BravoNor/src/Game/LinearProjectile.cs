using UnityEngine;
using BravoNor.Common;
using BravoNor.Utilities;


namespace BravoNor.Game
{
	[RequireComponent(typeof(StateMachineBehaviourListener))]
	[RequireComponent(typeof(Animator))]
	public class LinearProjectile : Projectile
	{
		/// Final destination of the projectile
		private Vector3 Target;

		/// The transform of this object
		private Transform Transform;
		private Animator Anim;
		private StateMachineBehaviourListener Listener;
		private ObjectLifecycleManager Destroyer;

		/// Fires the projectile from the specified origin and at the specified target
		public override void Fire(Vector3 origin, Vector3 target, float flyingTime, ObjectLifecycleManager destroyer)
		{
			Target = target;
			Transform = transform;

			// initialize our state
			Transform.position = origin;

			Destroyer = destroyer;

			// don't shoot up past the origin
			Vector3 finalTarget = Target;
			// With z clamped to at most the origin's z, the flight never moves to a larger z than
			// where it began.
			finalTarget.z = Mathf.Min(origin.z, finalTarget.z);

			TweenFactory factory = TweenFactory.GetInstance();
			LTDescr description = factory.Move(gameObject, finalTarget, flyingTime);
			description.setOnComplete(Explode);

			// Make the object face its direction of travel 
			Vector3 direction = finalTarget - Transform.position;
			if (direction != Vector3.zero)
			{
				// Atan2 gives the angle from +x; taking 90 away makes the sprite's local +y point
				// along the flight path.
				float rotationZDegrees = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90.0f;
				Transform.localRotation = Quaternion.AngleAxis(rotationZDegrees, Vector3.forward);
			}
		}


		/// <summary>
		/// The listener needs the animator before Explode registers an exit action on it.
		/// </summary>
		private void Awake()
		{
			Anim = GetComponent<Animator>();
			Listener = GetComponent<StateMachineBehaviourListener>();
			Listener.SetAnimator(Anim);
		}


		private void Explode()
		{
			Anim.SetTrigger(AnimatorParameters.ImpactTrigger.Id);
			Listener.RegisterExitAction(AnimatorStates.ImpactState.Id, OnAnimationEnd);

			// Completion is sent at impact, before the impact animation ends; the object is
			// destroyed only when that state exits.
			CompleteSignal.Dispatch();
		}
	

		private void OnAnimationEnd(object unused, StateMachineBehaviourListener.AnimatorEventArgs args)
		{
			Destroyer.Destroy(gameObject);
		}
	}	
}
