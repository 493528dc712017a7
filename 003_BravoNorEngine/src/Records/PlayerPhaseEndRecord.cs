

/*
 * Effect record that marks the end of a player phase, with the inherited ids only.
 */
namespace BravoNor.Engine.Records
{
    public class PlayerPhaseEndRecord : EffectRecord
    {
        public PlayerPhaseEndRecord( )
        {
            RecordType = RecordType.PlayerPhaseEnd;
        }
    }
}
