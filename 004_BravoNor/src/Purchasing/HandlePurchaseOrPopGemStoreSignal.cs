/*
 * Carries a sku string and an Action, matching this command's injections.
 */
using System;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
    public class HandlePurchaseOrPopGemStoreSignal : Signal<string,Action> { }
}
