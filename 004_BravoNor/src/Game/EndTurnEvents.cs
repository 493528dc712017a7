/*
 * Defines the end-turn events and states. The OptionalEarlyEnd and Done state names match
 * EndTurnButtonHandler's SetOptionalEarlyEnd and SetDone.
 */
namespace BravoNor.Game
{
    public enum EndTurnEvents
    {
        CardsPlayable,
        NoCardsPlayable,
        TurnEnded,
        TurnInterruptedByOtherPhase,
        ResumeOptionalEarlyEnd,
        ResumeDone,
        ForceEndTurn,
        DisableInput
    }

    public enum EndTurnStates
    {
        Disabled,
        OptionalEarlyEnd,
        Done,
        Interrupted
    }
}
