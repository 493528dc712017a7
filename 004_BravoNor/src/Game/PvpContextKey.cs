namespace BravoNor.Core
{
    /// <summary>
    /// Names under which an online match binds the services it takes from outside its own
    /// bindings: the concede service that concedes for the opponent, and the concede service of
    /// the outer context.
    /// </summary>
    public enum PvpContextKey
    {
        CONCEDE_SERVICE,
        OUTER_CONTEXT
    }
}
