/*
 * Shared base for the social connector bridges. It defines the connection states, the listener
 * handle and the static state-change callback that native code calls; that callback finds the
 * stored managed callback and runs it on the main thread.
 */
using AOT;
using System;

public abstract class NimbleBridge_SocialConnectorBase
{
    public enum State
    {
        /// <summary>
        /// Order matters because native ints are cast straight to this enum: 0 is CONNECTED and 1
        /// is DISCONNECTED.
        /// </summary>
        CONNECTED,
        DISCONNECTED
    }

    public delegate void StateChangedCallback(State state);

	protected delegate void BridgeStateChangedCallback(int state, IntPtr callbackDataPtr);

	protected NimbleBridge_SocialConnectorBase()
	{
	}

    public class StateChangedListener
    {
	    internal IntPtr listener;

	    internal StateChangedListener(IntPtr listener)
	    {
		    this.listener = listener;
	    }
    }

    [MonoPInvokeCallback(typeof(BridgeStateChangedCallback))]
    protected static void OnStateChanged(int state, IntPtr callbackDataPtr)
    {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();
        StateChangedCallback callback = (StateChangedCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(delegate
        {
            callback((State)state);
        });
    }
}
