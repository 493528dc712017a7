/*
 * Handles expiry of the interrupt-phase turn timer. For the local player it force-ends the turn.
 * For the opponent it raises OpponentTurnTimerComplete on the PvP state machine and then
 * dispatches the wait-for-opponent signal.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
    public class HandleInterruptPhaseTurnTimerCompleteCommand : HeroesCommand
    {
        [Inject]
        public TurnTimerParameters TimerParameters { private get; set; }

        [Inject]
        public ForceEndTurnSignal ForceEndTurnSignal { private get; set; }

        [Inject]
        public PvpStateMachine StateMachine { private get; set; }

        [Inject]
        public WaitForDisconnectedOpponentSignal WaitForOpponentSignal { private get; set; }

        public override void Execute()
        {
            if (TimerParameters.IsForLocalPlayer)
            {
                ForceEndTurnSignal.Dispatch();
            }
            else
            {
                // The state machine event is raised before the wait signal is dispatched.
                StateMachine.Event(PvpEvent.OpponentTurnTimerComplete);

                WaitForOpponentSignal.Dispatch();
            }
        }
    }
}
