

/*
 * Effect record of a card leaving play, noting whether it was face down.
 */
namespace BravoNor.Engine.Records
{
    public class DiscardFromPlayRecord : EffectRecord
    {
        public DiscardFromPlayRecord()
        {
            RecordType = RecordType.DiscardFromPlay;
        }

        public bool WasFaceDown
        {
            // The flag shares the IsFaceDown key, so debug output labels it IsFaceDown.
            get { return GetValue( RecordKey.IsFaceDown, false ); }
            set { SetValue( RecordKey.IsFaceDown, value ); }
        }

        public void SetDataFromEffect(Effects.DiscardFromPlayEffect effect, bool wasFaceDown)
        {
            // Only the target id is copied from the effect; the source and effect ids are not set
            // here.
            TargetId = effect.TargetId;
            WasFaceDown = wasFaceDown;
        }
    }
}
