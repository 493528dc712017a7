/*
 * Routes Unity animator state enter and exit callbacks to handlers registered per hash. It
 * attaches itself to every StateMachineBehaviourSignal on its own GameObject's animator. Those
 * signals call OnEnterState, OnExitState and the sub-state variants, and Fire looks up and invokes
 * the handler for the matching key. A key is a state's short name hash, or its tag hash when
 * UseTags is set, or the state machine path hash for sub-state events. Both kinds of key share one
 * dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{

	public class StateMachineBehaviourListener : MonoBehaviour
	{
		/// <summary>
		/// For plain states, StateInfo is set and the int is the layer index. For sub-state events,
		/// StateInfo is null and the int is the path hash.
		/// </summary>
		public class AnimatorEventArgs : EventArgs
		{
			public Animator Anim;
			public bool IsSubState;
			public AnimatorStateInfo? StateInfo;
			public int LayerIndexOrPathHash;
		}

		public bool UseTags;
		/// <summary>
		/// The animator whose signals currently hold this listener. Null after OnDisable or when
		/// the GameObject has no Animator.
		/// </summary>
		Animator TargetAnimator;

		/// <summary>
		/// Each value is a multicast delegate that combines every handler registered for that hash.
		/// </summary>
		readonly Dictionary<int, EventHandler<AnimatorEventArgs>> OnEnterActions = new Dictionary<int, EventHandler<AnimatorEventArgs>>();
		readonly Dictionary<int, EventHandler<AnimatorEventArgs>> OnExitActions = new Dictionary<int, EventHandler<AnimatorEventArgs>>();

		void Awake()
		{
			Animator newAnimator = GetComponent<Animator>();
			if(newAnimator != null)
				SetAnimator(newAnimator);
		}
		
		/// <summary>
		/// Awake and OnEnable both attach. If the same animator is already set, SetAnimator returns
		/// early. After OnDisable clears the field, attaching again is harmless because signals
		/// ignore a listener they already hold.
		/// </summary>
		public void OnEnable() 
		{
			Animator newAnimator = GetComponent<Animator>();
			if(newAnimator != null)
				SetAnimator(newAnimator);
		}
		
		public void OnDisable() 
		{
			TargetAnimator = null;
		}

		/// <summary>
		/// Detaches from the previous animator before attaching to the new one, so the old
		/// animator's signals stop calling back. Passing the current animator does nothing. Passing
		/// null detaches and attaches nowhere.
		/// </summary>
		public void SetAnimator(Animator newAnimator)
		{
			if(TargetAnimator != null)
			{
				if(TargetAnimator == newAnimator)
					return;

				RemoveBehaviorListeners(TargetAnimator, this);
			}

			TargetAnimator = newAnimator;
			SetBehaviorListeners(TargetAnimator, this);
		}

		public void RegisterEnterAction(int nameHash, EventHandler<AnimatorEventArgs> newHandler)
		{
			Register(OnEnterActions, nameHash, newHandler);
		}
		public void UnRegisterEnterAction(int nameHash, EventHandler<AnimatorEventArgs> removedHandler)
		{
			UnRegister(OnEnterActions, nameHash, removedHandler);
		}
		public void RegisterExitAction(int nameHash, EventHandler<AnimatorEventArgs> newHandler)
		{
			Register(OnExitActions, nameHash, newHandler);
		}
		public void UnRegisterExitAction(int nameHash, EventHandler<AnimatorEventArgs> removedHandler)
		{
			UnRegister(OnExitActions, nameHash, removedHandler);
		}

		public bool IsExitActionRegistered( int nameHash )
		{
			return OnExitActions.ContainsKey( nameHash );
		}

		public bool IsEnterActionRegistered(int nameHash)
		{
			return OnEnterActions.ContainsKey(nameHash);
		}

		public void OnEnterState(Animator animator, AnimatorStateInfo stateInfo, int layerIndexOrPathHash)
		{
			Fire(OnEnterActions, animator, stateInfo, layerIndexOrPathHash, false);
		}

		public void OnExitState(Animator animator, AnimatorStateInfo stateInfo, int layerIndexOrPathHash)
		{
			Fire(OnExitActions, animator, stateInfo, layerIndexOrPathHash, false);
		}

		public void OnEnterSubState(Animator animator, int stateMachinePathHash)
		{
			Fire(OnEnterActions, animator, null, stateMachinePathHash, true);
		}

		public void OnExitSubState(Animator animator, int stateMachinePathHash)
		{
			Fire(OnExitActions, animator, null, stateMachinePathHash, true);
		}
		
		/// <summary>
		/// Adds the new handler to any existing delegate for the key instead of replacing it.
		/// </summary>
		void Register(Dictionary<int, EventHandler<AnimatorEventArgs>> eventsToUse, int nameOrPathHash, EventHandler<AnimatorEventArgs> newHandler)
		{
			if (eventsToUse.ContainsKey(nameOrPathHash))
				eventsToUse[nameOrPathHash] += newHandler;
			else
				eventsToUse.Add(nameOrPathHash, newHandler);
		}
		/// <summary>
		/// Removing the last handler leaves a null delegate, so the key is dropped, which keeps the
		/// IsRegistered checks accurate. Unknown keys are ignored.
		/// </summary>
		void UnRegister(Dictionary<int, EventHandler<AnimatorEventArgs>> eventsToUse, int nameOrPathHash, EventHandler<AnimatorEventArgs> removedHandler)
		{
			if (eventsToUse.ContainsKey(nameOrPathHash))
			{
				eventsToUse[nameOrPathHash] -= removedHandler;
				if (eventsToUse[nameOrPathHash] == null)
					eventsToUse.Remove(nameOrPathHash);
			}
		}

		/// <summary>
		/// Handlers run synchronously with this listener as sender. Keys with nothing registered
		/// are skipped without error.
		/// </summary>
		void Fire(Dictionary<int, EventHandler<AnimatorEventArgs>> eventsToUse, Animator animator, AnimatorStateInfo? stateInfo, int layerIndexOrPathHash, bool isSubState)
		{
			int key = GetKey(stateInfo, layerIndexOrPathHash);
			EventHandler<AnimatorEventArgs> eventToUse;
			if (eventsToUse.TryGetValue(key, out eventToUse))
			{
				var args = new AnimatorEventArgs
				{
					Anim = animator,
					IsSubState = isSubState,
					StateInfo = stateInfo,
					LayerIndexOrPathHash = layerIndexOrPathHash,
				};
				eventToUse(this, args);
			}
		}

		/// <summary>
		/// Example: with UseTags false, a state whose short name hash is 123 fires the handlers
		/// registered under 123. A sub-state event with path hash 456 uses 456 directly.
		/// </summary>
		int GetKey(AnimatorStateInfo? stateInfo, int layerIndexOrPathHash)
		{
			if (!stateInfo.HasValue)
				return layerIndexOrPathHash;
			return UseTags ? stateInfo.Value.tagHash : stateInfo.Value.shortNameHash;
		}

		void SetBehaviorListeners(Animator anim, StateMachineBehaviourListener listener)
		{
			if(anim == null)
				return;

			StateMachineBehaviourSignal[] behaviours = anim.GetBehaviours<StateMachineBehaviourSignal>();
			foreach(StateMachineBehaviourSignal behaviour in behaviours)
				behaviour.AddListener(listener);
		}

		/// <summary>
		/// Called only while TargetAnimator is non-null, so no null check is done here.
		/// </summary>
		void RemoveBehaviorListeners(Animator anim, StateMachineBehaviourListener listener)
		{
			StateMachineBehaviourSignal[] behaviours = anim.GetBehaviours<StateMachineBehaviourSignal>();
			foreach(StateMachineBehaviourSignal behaviour in behaviours)
				behaviour.RemoveListener(listener);
		}
	}
}
