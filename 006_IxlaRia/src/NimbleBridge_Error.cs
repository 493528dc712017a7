using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native error handle. A zero handle means no error; the accessors then answer code 0 and
/// null strings. Every handle the native side passes over is a fresh one, released here once.
/// </summary>
public class NimbleBridge_Error : SafeHandle
{
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_Error_dispose(IntPtr error);

    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_Error_getCode(NimbleBridge_Error wrapper);

    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_Error_getReason(NimbleBridge_Error wrapper);

    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_Error_getDomain(NimbleBridge_Error wrapper);

    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_Error_getCause(NimbleBridge_Error wrapper);

    /// <summary>
    /// Used by the marshaller when a native call returns an error by value.
    /// </summary>
    private NimbleBridge_Error() : base(IntPtr.Zero, true) {}

    public NimbleBridge_Error(IntPtr handle) : base(IntPtr.Zero, true) {
        SetHandle(handle);
    }

    public override bool IsInvalid {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle() {
        NimbleBridge_Error_dispose(handle);
        return true;
    }

    public bool IsNull() {
        return handle == IntPtr.Zero;
    }

    public int GetCode() {
        return IsNull() ? 0 : NimbleBridge_Error_getCode(this);
    }

    public string GetReason() {
        return IsNull() ? null : NimbleBridge_Error_getReason(this);
    }

    public string GetDomain() {
        return IsNull() ? null : NimbleBridge_Error_getDomain(this);
    }

    /// <summary>
    /// The cause is a new handle of its own; an error without a cause gives a null error.
    /// </summary>
    public NimbleBridge_Error GetCause() {
        return new NimbleBridge_Error(IsNull() ? IntPtr.Zero : NimbleBridge_Error_getCause(this));
    }

    public override string ToString() {
        return IsNull() ? "no error" : string.Format("{0} {1}: {2}", GetDomain(), GetCode(), GetReason());
    }
}
