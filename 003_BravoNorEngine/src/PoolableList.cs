/*
 * A list that clears itself when it is returned to the pool.
 */
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class PoolableList<T> : List<T>, Poolable {
    public void HandleReturnToPool(InstanceManager instanceManager) {
      Clear();
    }
  }
}
