using UnityEngine;

/// <summary>
/// Runs the SDK's queued callbacks once a frame on the main thread. NimbleBridge_CallbackHelper
/// puts one on a hidden object the first time a call hands a callback to the SDK.
/// </summary>
public class NimbleBridge_MainThreadDispatcher : MonoBehaviour
{
    void Update() {
        NimbleBridge_CallbackHelper.Get().Update();
    }
}
