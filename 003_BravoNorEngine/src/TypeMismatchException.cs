using System;

namespace BravoNor.Engine {
  /// <summary>
  /// Thrown when the pool gives back an instance that is not of the type the caller needs.
  /// </summary>
  public class TypeMismatchException : Exception {
    public TypeMismatchException(string message) : base(message) { }

    public static TypeMismatchException GetInstance(Type expected, Type actual) {
      return new TypeMismatchException("Expected a " + expected + " but got a " + actual);
    }
  }
}
