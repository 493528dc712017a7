/*
 * Strange signal whose listeners receive a single PurchaseReceipt when it is dispatched.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
  public class PurchaseMadeSignal : Signal<PurchaseReceipt>
  {
    public PurchaseMadeSignal()
    {
    }
  }
}
