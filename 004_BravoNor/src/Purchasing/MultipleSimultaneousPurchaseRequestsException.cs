/*
 * Exception type with no message or data; its type alone conveys meaning.
 */
using System;

namespace BravoNor.Purchasing
{
  public class MultipleSimultaneousPurchaseRequestsException : Exception
  {
    public MultipleSimultaneousPurchaseRequestsException()
    {
    }
  }
}
