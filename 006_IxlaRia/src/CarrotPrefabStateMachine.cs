/*
 * Swaps child prefabs by key through a Start, Run, Stop cycle. Change or a handled action sets
 * NextKey; Update then stops the current state, destroys its instance, spawns and parents the next
 * prefab, and runs it. Each step is offered to every active CarrotPrefabStepHandler below this
 * object. Any handler that answers Blocking holds a Start or Stop step until each blocking handler
 * reports StepDone.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A null Prefab makes a state with nothing to spawn; entering it goes straight to Run without a
/// Start step.
/// </summary>
[System.Serializable]
public class PrefabState {
	public string							Key;
	public GameObject						Prefab;
}


[AddComponentMenu("Carrot/Prefab State Machine/Prefab State Machine")]
public class CarrotPrefabStateMachine : MonoBehaviour, ICarrotActionHandler {

	protected PrefabStateMachineStep		Step = PrefabStateMachineStep.Start;
	public List<PrefabState>				States;
	public string							Default;

	public bool								GlobalActionHandler;

	protected string						CurrentKey;
	protected string						NextKey;
	private GameObject						SpawnedInstance;

	// blocking step handler management
	private int blockingStepHandlerCount = 0;


	/// <summary>
	/// Lowers the count and unsubscribes the handler; a StepDone that arrives when the count is
	/// already zero does nothing.
	/// </summary>
	void OnStepDone(CarrotPrefabStepHandler handler) {
		if (blockingStepHandlerCount > 0) {
			--blockingStepHandlerCount;
			handler.Event_StepDone -= OnStepDone;
		}
	}


	public void Change( string key ) {
		Debug.Log("Changing State " + key);
		// Asking for the current key while not in Stop sets NextKey back to it, which cancels a
		// pending switch away from it.
		if (CurrentKey == key) {
			if (Step != PrefabStateMachineStep.Stop) {
				NextKey = key;
			}
			return;
		}

		if (Find(key) == null) {
			return;
		}

		if (NextKey != key) {
			NextKey = key;
			Update();
		}
	}

	public void Awake() {
		if (GlobalActionHandler && SingletonMonoBehaviour<CarrotGlobalActionManager>.Exists) {
			SingletonMonoBehaviour<CarrotGlobalActionManager>.Instance.Subscribe(gameObject);
		}
	}

	public void OnDestroy() {
		if (GlobalActionHandler && SingletonMonoBehaviour<CarrotGlobalActionManager>.Exists) {
			SingletonMonoBehaviour<CarrotGlobalActionManager>.Instance.Unsubscribe(gameObject);
		}
	}

	public void Start() {
		if (string.IsNullOrEmpty(Default) == false) {
            Change(Default);
        }
    }

	public void Update() {
		// using a do while to allow state changes in one update
		bool done;
		// Loops while steps advance. It stops in Run once NextKey equals CurrentKey, or in Start
		// or Stop while any handler is blocking.
		do {
			done = true;
			switch (Step) {
			case PrefabStateMachineStep.Start:
				if (blockingStepHandlerCount == 0) {
					DoRun();
					done = false;
				}
				break;

			case PrefabStateMachineStep.Run:
				if (NextKey != CurrentKey) {
					DoStop();
					done = false;
				}
				break;

			case PrefabStateMachineStep.Stop:
				if (blockingStepHandlerCount == 0) {
					DoSpawnNext();
					done = false;
				}
				break;
			}
		} while (!done);
	}

	protected void DoStop() {
		Step = PrefabStateMachineStep.Stop;
        ActivateStep(Step);
	}

	protected void DoStart() {
		Step = PrefabStateMachineStep.Start;
		ActivateStep(Step);
	}

	protected void DoRun() {
		Step = PrefabStateMachineStep.Run;
		ActivateStep(Step);
	}

	protected void DoSpawnNext() {
		// Destroy old state
		if (SpawnedInstance != null) {
			Destroy(SpawnedInstance);
			SpawnedInstance = null;
		}

		// Spawn new state
		var state = Find(NextKey);
		if (state != null) {
			if (state.Prefab == null) {
				CurrentKey = NextKey;
				Step = PrefabStateMachineStep.Run;
			} else {
				SpawnedInstance = Instantiate(state.Prefab);
				if (SpawnedInstance) {
					CurrentKey = NextKey;
					// Parenting places the prefab's step handlers under this object, where
					// ActivateStep finds them.
					SpawnedInstance.transform.SetParent(gameObject.transform, false);
					DoStart();
				}
			}
		}
	}


	protected PrefabState Find( string Key ) {
		foreach (var state in States) {
			if (state.Key == Key) {
				return state;
			}
		}

		return null;
	}

	public CarrotActionResult HandleAction( CarrotAction carrotAction, GameObject sender ) {
		var state = Find(carrotAction.Action);
		if (state == null) {
			return CarrotActionResult.Unhandled;
		}

		// Only NextKey is set, so the switch happens on the next Update. Returning Handled_Done
		// stops the action from going further.
		NextKey = carrotAction.Action;
		return CarrotActionResult.Handled_Done;
	}

    private void ActivateStep(PrefabStateMachineStep step) {
        // Passing false skips inactive objects. The count is reset, so it counts only handlers
        // that blocked on this step.
        var stepHandlers = GetComponentsInChildren<CarrotPrefabStepHandler>( false );
		blockingStepHandlerCount = 0;
		foreach (var stepHandler in stepHandlers) {
			var response = stepHandler.HandlePrefabStep( step );

            if (response == PrefabStepHandlerResponse.Blocking) {
                ++blockingStepHandlerCount;
                stepHandler.Event_StepDone += OnStepDone;
            }
        }

        return;
    }
}
