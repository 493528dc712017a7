using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native store catalog item: a SKU with its title, description and local price.
/// </summary>
public class NimbleBridge_MTXCatalogItem : SafeHandle
{
    /// <summary>
    /// The values are the native item-type integers.
    /// </summary>
    public enum Type {
        UNKNOWN = 0,
        NONCONSUMABLE = 1,
        CONSUMABLE = 2,
        SUBSCRIPTION = 3
    };

    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MTXCatalogItem_dispose(IntPtr item);
    /// <summary>
    /// The getters pass the wrapper itself, so the marshaler holds a reference on the handle for
    /// the call and throws if it is already closed.
    /// </summary>
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getSku(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getTitle(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getDescription(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern float NimbleBridge_MTXCatalogItem_getPriceDecimal(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getPriceWithCurrencyAndFormat(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getAdditionalInfo(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern string NimbleBridge_MTXCatalogItem_getMetaDataUrl(NimbleBridge_MTXCatalogItem wrapper);
    [DllImport("NimbleCInterface")]
    private static extern int NimbleBridge_MTXCatalogItem_getItemType(NimbleBridge_MTXCatalogItem wrapper);

    /// <summary>
    /// ownsHandle is true, so ReleaseHandle runs on Dispose or finalization. The handle is set
    /// after the base constructor.
    /// </summary>
    internal NimbleBridge_MTXCatalogItem(IntPtr handle) : base(IntPtr.Zero, true) {
        SetHandle(handle);
    }

    /// <summary>
    /// A zero handle counts as invalid, so ReleaseHandle never runs for it.
    /// </summary>
    public override bool IsInvalid {
        get { return IsClosed || handle == IntPtr.Zero; }
    }

    protected override bool ReleaseHandle() {
        NimbleBridge_MTXCatalogItem_dispose(handle);
        // Returning true means a release is never reported as failed.
        return true;
    }

    public string GetSku() {
        return NimbleBridge_MTXCatalogItem_getSku(this);
    }

    public string GetTitle() {
        return NimbleBridge_MTXCatalogItem_getTitle(this);
    }

    public string GetDescription() {
        return NimbleBridge_MTXCatalogItem_getDescription(this);
    }

    /// <summary>
    /// The bare number; GetPriceWithCurrencyAndFormat gives the display string.
    /// </summary>
    public float GetPriceDecimal() {
        return NimbleBridge_MTXCatalogItem_getPriceDecimal(this);
    }

    public string GetPriceWithCurrencyAndFormat() {
        return NimbleBridge_MTXCatalogItem_getPriceWithCurrencyAndFormat(this);
    }

    public string GetAdditionalInfo() {
        return NimbleBridge_MTXCatalogItem_getAdditionalInfo(this);
    }

    public string GetMetaDataUrl() {
        return NimbleBridge_MTXCatalogItem_getMetaDataUrl(this);
    }

    public Type GetItemType() {
        // An unlisted integer still casts and gives an unnamed Type value, not an exception.
        return (Type)NimbleBridge_MTXCatalogItem_getItemType(this);
    }
}
