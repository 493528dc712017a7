/*
 * Two effects that block processing. BlockingEffect blocks until Resolve is called or it is
 * cancelled. UnresolvableBlockingEffect never reports resolved, even when cancelled.
 */
namespace BravoNor.Engine {
  public class BlockingEffect : Effect {
    bool Resolved;

    public override void Resolve() {
      Resolved = true;
    }

    public override bool IsResolved() {
      return Resolved || IsCancelled();
    }

    public override void HandleReturnToPool(InstanceManager instanceManager) {
      base.HandleReturnToPool(instanceManager);
      // Cleared after the base reset so a reused effect blocks again.
      Resolved = false;
    }

    public override void DeepCopyFrom(object source, InstanceManager instanceManager) {
      base.DeepCopyFrom(source, instanceManager);
      // The resolved flag is copied as well, so a copy of a resolved effect does not block.
      Resolved = ((BlockingEffect)source).Resolved;
    }
  }

  public class UnresolvableBlockingEffect : Effect {
    public override void Resolve() {}

    public override bool IsResolved() {
      return false;
    }
  }
}
