/// <summary>
/// Lists the conflicting persona ids, reports whether the conflict is invalid, and resolves it with
/// a chosen active persona id.
/// </summary>
public interface PersonaConflictResolver {
  void ResolveConflict(string activePersonaId);

  bool IsInvalid { get; }

  string[] GetConflictedPersonaIds();
}
