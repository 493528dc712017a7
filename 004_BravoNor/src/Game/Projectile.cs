/*
 * Abstract projectile whose Fire takes an origin, a target, a flight time and a destroyer, and
 * which exposes a completion signal.
 */
using UnityEngine;
using strange.extensions.signal.impl;


namespace BravoNor.Game
{
	public abstract class Projectile : MonoBehaviour
	{
		public readonly Signal CompleteSignal = new Signal();

		public abstract void Fire (Vector3 origin, Vector3 target, float flyingTime, ObjectLifecycleManager destroyer);
	}
}
