/*
 * Declares mapping won and lost flags to a nullable currency source, so callers must handle null.
 */
namespace BravoNor.CopernicusEvents
{
    public interface IEndGameGameCurrencySourceDecider
    {
        CopernicusGameCurrencySource? GetGameCurrencySource(bool wasGameWon, bool wasGameLost);
    }
}
