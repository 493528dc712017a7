/*
 * Strange signal that dispatches a string together with a PurchaseRequestResult.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
  public class PurchaseRequestCompletedSignal : Signal<string, PurchaseRequestResult>
  {
    public PurchaseRequestCompletedSignal()
    {
    }
  }
}
