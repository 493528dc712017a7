/*
 * Carries a receipt and a completion callback to HandlePurchaseFulfillmentCommand.
 */
using System;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
    public class HandlePurchaseFulfillmentSignal : Signal<PurchaseReceipt, Action> { }
}
