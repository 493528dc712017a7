/*
 * Builds the end-turn button's transition table. Each entry maps a state and an event to a next
 * state and a handler callback on EndTurnButtonHandler. A normal turn goes Disabled, then
 * OptionalEarlyEnd on CardsPlayable, then Done on NoCardsPlayable, then back to Disabled on
 * TurnEnded, which calls EndTurn.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class EndTurnButtonMachineBuilder
    {
        public GenericStateMachine<EndTurnStates, EndTurnEvents> BuildStateMachine(EndTurnButtonHandler endTurnHandler)
        {
            // Disabled can be left only when playability is reported: CardsPlayable leads to
            // OptionalEarlyEnd and NoCardsPlayable leads to Done.
            GenericStateMachine<EndTurnStates, EndTurnEvents> stateMachine = new GenericStateMachine<EndTurnStates, EndTurnEvents>();
            //  disabled
            stateMachine.AddEventHandler(EndTurnStates.Disabled,    EndTurnEvents.CardsPlayable,                EndTurnStates.OptionalEarlyEnd,     endTurnHandler.SetOptionalEarlyEnd);
            stateMachine.AddEventHandler(EndTurnStates.Disabled,    EndTurnEvents.NoCardsPlayable,              EndTurnStates.Done,                 endTurnHandler.SetDone);
            //  Interrupted
            stateMachine.AddEventHandler(EndTurnStates.Interrupted, EndTurnEvents.ResumeOptionalEarlyEnd,      EndTurnStates.OptionalEarlyEnd,     endTurnHandler.SetOptionalEarlyEnd);      
            // From Interrupted, a resume event returns to the state it names, and ForceEndTurn
            // disables the button. There is no TurnEnded entry, so the turn cannot end from this
            // state.
            stateMachine.AddEventHandler(EndTurnStates.Interrupted, EndTurnEvents.ResumeDone,                   EndTurnStates.Done,                 endTurnHandler.SetDone);
            stateMachine.AddEventHandler(EndTurnStates.Interrupted, EndTurnEvents.ForceEndTurn,                 EndTurnStates.Disabled,             endTurnHandler.DisableButtonTemporarily);
            //  OptionalEarlyEnd
            stateMachine.AddEventHandler(EndTurnStates.OptionalEarlyEnd, EndTurnEvents.TurnEnded,               EndTurnStates.Disabled,             endTurnHandler.EndTurn);
            // OptionalEarlyEnd drops to Done when nothing is playable. Done has no CardsPlayable
            // entry, so going back requires passing through Disabled or Interrupted.
            stateMachine.AddEventHandler(EndTurnStates.OptionalEarlyEnd, EndTurnEvents.NoCardsPlayable,         EndTurnStates.Done,                 endTurnHandler.SetDone);
            stateMachine.AddEventHandler(EndTurnStates.OptionalEarlyEnd, EndTurnEvents.TurnInterruptedByOtherPhase, EndTurnStates.Interrupted,      endTurnHandler.DisableButtonTemporarily);
            stateMachine.AddEventHandler(EndTurnStates.OptionalEarlyEnd, EndTurnEvents.ForceEndTurn,            EndTurnStates.Disabled,             endTurnHandler.DisableButtonTemporarily);
            // DisableInput reaches Disabled with an empty action, so this transition changes no
            // button visuals.
            stateMachine.AddEventHandler(EndTurnStates.OptionalEarlyEnd, EndTurnEvents.DisableInput,            EndTurnStates.Disabled,             () => {});
            //  Done
            stateMachine.AddEventHandler(EndTurnStates.Done, EndTurnEvents.TurnEnded,                           EndTurnStates.Disabled,             endTurnHandler.EndTurn);
            // Done has the same ways out as OptionalEarlyEnd, apart from NoCardsPlayable.
            stateMachine.AddEventHandler(EndTurnStates.Done, EndTurnEvents.TurnInterruptedByOtherPhase,         EndTurnStates.Interrupted,          endTurnHandler.DisableButtonTemporarily);
            stateMachine.AddEventHandler(EndTurnStates.Done, EndTurnEvents.ForceEndTurn,                        EndTurnStates.Disabled,             endTurnHandler.DisableButtonTemporarily);
            stateMachine.AddEventHandler(EndTurnStates.Done, EndTurnEvents.DisableInput,                        EndTurnStates.Disabled,             () => { });
            
            return stateMachine;
        }
    }
}
