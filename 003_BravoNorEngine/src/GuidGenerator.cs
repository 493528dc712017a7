/*
 * Returns a new random GUID string from an overridable method.
 */
using System;

namespace BravoNor.Engine {
  public class GuidGenerator {
    public virtual string GenerateGuid() {
      return Guid.NewGuid().ToString();
    }
  }
}
