/*
 * Exception carrying only the message passed to its constructor.
 */
using System;

namespace BravoNor.Purchasing
{
  public class PurchaseFulfillmentException : Exception
  {
    public PurchaseFulfillmentException(string message)
      : base(message)
    {
    }
  }
}
