using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native purchase transaction. Every getter reads the native transaction, so a transaction
/// passed to a later callback shows its later state.
/// </summary>
public class NimbleBridge_MTXTransaction : SafeHandle
{
    /// <summary>
    /// The values are the native state integers, in the order a purchase goes through them.
    /// </summary>
    public enum State {
        /// <summary>
        /// GetTransactionState casts without a check, so these numbers must equal the native ones.
        /// A value past COMPLETE yields an unnamed State.
        /// </summary>
        UNDEFINED = 0,
        USER_INITIATED = 1,
        WAITING_FOR_PREPURCHASE_INFO = 2,
        WAITING_FOR_PLATFORM_RESPONSE = 3,
        WAITING_FOR_VERIFICATION = 4,
        WAITING_FOR_GAME_TO_CONFIRM_ITEM_GRANT = 5,
        WAITING_FOR_NIMBLE_TO_FINALIZE = 6,
        WAITING_FOR_PARENTAL_APPROVAL = 7,
        COMPLETE = 8
    };

    /// <summary>
    /// Also native integers, cast unchecked in GetTransactionType.
    /// </summary>
    public enum Type {
        PURCHASE = 0,
        RESTORE = 1,
        RECOVERY = 2
    };

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MTXTransaction_dispose(IntPtr transaction);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXTransaction_getTransactionId(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXTransaction_getItemSku(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_MTXTransaction_getTransactionType(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_MTXTransaction_getTransactionState(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern float NimbleBridge_MTXTransaction_getPriceDecimal(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern double NimbleBridge_MTXTransaction_getTimestamp(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXTransaction_getReceipt(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXTransaction_getAdditionalInfo(NimbleBridge_MTXTransaction wrapper);
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTXTransaction_getError(NimbleBridge_MTXTransaction wrapper);

    /// <summary>
    /// Same ownership as the catalog item: ReleaseHandle disposes the native transaction, and a
    /// zero handle is never released.
    /// </summary>
    internal NimbleBridge_MTXTransaction(IntPtr handle) : base(IntPtr.Zero, true) {
        SetHandle(handle);
    }

    public override bool IsInvalid {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle() {
        NimbleBridge_MTXTransaction_dispose(handle);
        return true;
    }

    public string GetTransactionId() {
        return NimbleBridge_MTXTransaction_getTransactionId(this);
    }

    public string GetItemSku() {
        return NimbleBridge_MTXTransaction_getItemSku(this);
    }

    public Type GetTransactionType() {
        return (Type)NimbleBridge_MTXTransaction_getTransactionType(this);
    }

    public State GetTransactionState() {
        return (State)NimbleBridge_MTXTransaction_getTransactionState(this);
    }

    public float GetPriceDecimal() {
        return NimbleBridge_MTXTransaction_getPriceDecimal(this);
    }

    public double GetTimestamp() {
        return NimbleBridge_MTXTransaction_getTimestamp(this);
    }

    public string GetReceipt() {
        return NimbleBridge_MTXTransaction_getReceipt(this);
    }

    public string GetAdditionalInfo() {
        return NimbleBridge_MTXTransaction_getAdditionalInfo(this);
    }

    /// <summary>
    /// A null error while the transaction went well; a new error handle on every call otherwise.
    /// </summary>
    public NimbleBridge_Error GetError() {
        return new NimbleBridge_Error(NimbleBridge_MTXTransaction_getError(this));
    }
}
