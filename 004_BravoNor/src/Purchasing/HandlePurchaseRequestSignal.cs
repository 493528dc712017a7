/*
 * Carries a sku and a callback, dispatched by HandlePurchaseOrPopGemStoreCommand.
 */
using System;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
    public class HandlePurchaseRequestSignal : Signal<string, Action> { }
}
