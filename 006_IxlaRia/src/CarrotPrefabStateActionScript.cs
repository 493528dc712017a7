/*
 * Sends each configured CarrotAction from this object when its chosen step arrives.
 */
using UnityEngine;

[AddComponentMenu( "Carrot/Prefab State Machine/Prefab State Action Script" )]
public class CarrotPrefabStateActionScript : CarrotPrefabSingleStepHandler {

	public CarrotAction[]			ActionScript;

	public override PrefabStepHandlerResponse Activate() {
		foreach( var carrotAction in ActionScript ) {
			carrotAction.Send( gameObject );
		}

		// Never blocks, so the state machine moves on at once.
		return PrefabStepHandlerResponse.Handled;
	}
}
