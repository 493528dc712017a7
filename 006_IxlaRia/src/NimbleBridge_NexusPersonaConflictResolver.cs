/*
 * Owns a native persona conflict resolver through SafeHandle, so the native object is disposed
 * when the wrapper is disposed or finalized. Each native call takes the wrapper itself, which
 * keeps the handle from being released while that call runs. NexusService creates the wrapper when
 * native code reports a persona conflict, and the caller reads the conflicted ids, then resolves
 * with one of them or cancels.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_NexusPersonaConflictResolver : SafeHandle
{
    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_NexusPersonaConflictResolver_dispose (IntPtr wrapper);

		[DllImport("NimbleCInterface")]
		private static extern IntPtr NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(NimbleBridge_NexusPersonaConflictResolver wrapper);

		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusPersonaConflictResolver_resolveConflict(NimbleBridge_NexusPersonaConflictResolver wrapper, string activePersonaId);

		[DllImport("NimbleCInterface")]
		private static extern void NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(NimbleBridge_NexusPersonaConflictResolver wrapper);

    /// <summary>
    /// Starts from Zero with ownership on, then sets the real pointer; a Zero pointer leaves the
    /// wrapper invalid, so ReleaseHandle is never run for it.
    /// </summary>
    internal NimbleBridge_NexusPersonaConflictResolver(IntPtr handle)
        : base(IntPtr.Zero, true)
    {
        SetHandle(handle);
    }

    public override bool IsInvalid {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle() {
			// The raw handle is passed: the wrapper itself is already closed while it is released.
			NimbleBridge_NexusPersonaConflictResolver_dispose(handle);
      return true;
    }

	    public string[] GetConflictedPersonaIds() {
	        return MarshalUtility.ConvertPtrToArray(NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(this));
	    }

	    public void ResolveConflict(string activePersonaId) {
				NimbleBridge_NexusPersonaConflictResolver_resolveConflict(this, activePersonaId);
	    }

	    public void CancelConflictResolution() {
				NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(this);
	    }
}
