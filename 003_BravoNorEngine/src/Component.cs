namespace BravoNor.Engine {
  /// <summary>
  /// Anything an entity can hold. Components are pooled, so each one resets itself in
  /// HandleReturnToPool and copies itself in DeepCopyFrom.
  /// </summary>
  public interface Component : Poolable, DeepCopyable {
  }
}
