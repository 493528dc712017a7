/*
 * Signal that dispatches a purchase receipt together with a bool flag.
 */
using BravoNor.Core.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
	public class FinalizeFulfilledPurchaseSignal : Signal<PurchaseReceipt, bool> { }
}
