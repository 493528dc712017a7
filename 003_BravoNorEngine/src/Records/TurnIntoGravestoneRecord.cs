

/*
 * Effect record of a card turning into a gravestone, carrying an entity state object for the card.
 */
namespace BravoNor.Engine.Records
{
    public class TurnIntoGravestoneRecord : EffectRecord
    {
        public readonly EntityState CardState = new EntityState();

        public TurnIntoGravestoneRecord( )
        {
            RecordType = RecordType.TurnIntoGravestone;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool( instanceManager );
            // The state sits outside the bag, so the base clear does not touch it and it has to be
            // reset separately.
            CardState.Reset();
        }
    }
}
