using UnityEngine;

/// <summary>
/// Prefab State Machine step handler for activating and deactivating it's own Input Blocker prefab. 
/// </summary>
[AddComponentMenu("Carrot/Prefab State Machine/Prefab State Auto Input Blocker")]
public class CarrotPrefabStateAutoInputBlocker : CarrotPrefabStepHandler {

    /// <summary>
    /// Input Blocker prefab to spawn.
    /// </summary>
    public GameObject InputBlockerPrefab;

    bool BlockingDueToPrefabStep;
    GameObject SpawnedBlocker;

    /// <summary>
    /// The blocker covers the Start and Stop steps, and any other step removes it. This handler
    /// never blocks.
    /// </summary>
    public override PrefabStepHandlerResponse HandlePrefabStep(PrefabStateMachineStep state) {
        if (state == PrefabStateMachineStep.Start || state == PrefabStateMachineStep.Stop) {
            SetBlockOnPrefabStep(true);
        } else {
            SetBlockOnPrefabStep(false);
        }

        return PrefabStepHandlerResponse.Handled;
    }

    void SetBlockOnPrefabStep(bool blocking) {
        BlockingDueToPrefabStep = blocking;
        UpdateBlockingStatus();
    }

    void UpdateBlockingStatus() {
        // add or remove blocking state dependingin on current State
        if (BlockingDueToPrefabStep) {
            Block();
        } else {
            Unblock();
        }
    }

    /// <summary>
    /// An existing blocker is kept rather than replaced, so repeated Start or Stop steps leave a
    /// single copy.
    /// </summary>
    void Block() {
        if (InputBlockerPrefab != null && SpawnedBlocker == null) {
            SpawnedBlocker = Instantiate(InputBlockerPrefab);
            if (SpawnedBlocker) {
                SpawnedBlocker.transform.SetParent(gameObject.transform, false);
            }
        }
    }

    void Unblock() {
        if (SpawnedBlocker != null) {
            Destroy(SpawnedBlocker);
            SpawnedBlocker = null;
        }
    }
}
