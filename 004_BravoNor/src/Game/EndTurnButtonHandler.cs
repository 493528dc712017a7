/*
 * Declares end-turn sprite states and a button handler. The handler ends turns, dispatches a
 * tried-to-end signal, switches between optional-early-end and done modes, and disables itself
 * temporarily.
 */
namespace BravoNor.Game
{
    public enum EndTurnSpriteStates
    {
        MainPhase,
        TricksPhase,
        KeepOldValue
    }

    public interface EndTurnButtonHandler
    {
        void EndTurn();

        void DispatchTriedToEndTurnSignal();

        void SetOptionalEarlyEnd();

        void SetDone();

        void DisableButtonTemporarily();
    }
}
