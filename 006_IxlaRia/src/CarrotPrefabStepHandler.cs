using UnityEngine;

/// <summary>
/// Base class for a Prefab Step Handler. 
/// Used to create prefabs that handle the logic during the execution of a Prefab State.
/// </summary>
public abstract class CarrotPrefabStepHandler : MonoBehaviour {

	public delegate void StepDoneHandler( CarrotPrefabStepHandler handler );
	public event StepDoneHandler Event_StepDone;


	/// <summary>
	/// Handles a given step in the prefab state machine. 
	/// </summary>
	/// <param name="step">Current step of the state machine.</param>
	/// <returns>A PrefabStepHandlerResponse indicating whether a state change is to be blocked or not</returns>
	public abstract PrefabStepHandlerResponse HandlePrefabStep( PrefabStateMachineStep step );


	/// <summary>
	/// Call this in your derived class when the step handler has completed. This will notify the Prefab State Machine
	/// that it can proceed to the next state.
	/// </summary>
	protected virtual void StepDone() {
		// Subscribers are cleared after firing, so each blocking report is answered once.
		if (Event_StepDone != null) {
			Event_StepDone( this );
			Event_StepDone = null;
		}
	}
}
