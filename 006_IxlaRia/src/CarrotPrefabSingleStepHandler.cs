using UnityEngine;

/// <summary>
/// Prefab Step handler for a specific step.  
/// </summary>
[AddComponentMenu("")]	// keep hidden
public abstract class CarrotPrefabSingleStepHandler : CarrotPrefabStepHandler {

    /// <summary>
    /// Step to handle with this step handler
    /// </summary>
    [SerializeField]
    private PrefabStateMachineStep StateToHandle;

    /// <summary>
    /// Activates the effect of this step handler
    /// </summary>
    /// <returns>A PrefabStepHandlerResponse indicating whether or not this step handler blocks state change.</returns>
    public abstract PrefabStepHandlerResponse Activate();

    /// <summary>
    /// Only the configured step triggers Activate. All other steps report Unhandled, so they never
    /// block.
    /// </summary>
    public override PrefabStepHandlerResponse HandlePrefabStep( PrefabStateMachineStep state ) {
		if (state == StateToHandle) {
			return Activate();
		}

		return PrefabStepHandlerResponse.Unhandled;
	}
}
