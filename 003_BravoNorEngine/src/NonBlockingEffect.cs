/*
 * An effect that always reports resolved, so it never blocks processing.
 */
namespace BravoNor.Engine {
  public class NonBlockingEffect : Effect {
    public override void Resolve() {}

    public override bool IsResolved() {
      return true;
    }
  }
}
