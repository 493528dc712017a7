/*
 * Signal whose only payload is an Action callback.
 */
using System;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
	public class HandleFulfillAllUnfulfilledPurchasesSignal : Signal<Action> { }
}
