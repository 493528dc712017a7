/*
 * Turns each player-phase-end record into a TurnEnded event on the PVP state machine, without
 * reading the record.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class PlayerPhaseEndRecordProcessor
    {
        [Inject]
        public PvpStateMachine PvpStateMachine{ private get; set; }

        public void ProcessRecord(PlayerPhaseEndRecord record)
        {
            PvpStateMachine.Event(PvpEvent.TurnEnded);
        }
    }
}
