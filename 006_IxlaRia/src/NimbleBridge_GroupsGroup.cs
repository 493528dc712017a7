using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native group handle; the detailed group adds the group's details.
/// </summary>
public class NimbleBridge_GroupsGroup : SafeHandle {

    [DllImport ("NimbleCInterface")]
    private static extern void NimbleBridge_GroupsGroup_dispose(IntPtr handle);

    internal NimbleBridge_GroupsGroup (IntPtr handle) : base (IntPtr.Zero, true) {
        SetHandle (handle);
    }

    public override bool IsInvalid {
        get { return IsClosed || (handle == IntPtr.Zero); }
    }

    protected override bool ReleaseHandle () {
        NimbleBridge_GroupsGroup_dispose (handle);
        return true;
    }
}
