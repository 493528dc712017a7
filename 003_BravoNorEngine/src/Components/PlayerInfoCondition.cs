/*
 * Adds a Faction to EntityFilter; overrides run the base first for the query, and Faction is still
 * reset to FactionType.Plants when the base returns early on a null query.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class PlayerInfoCondition : EntityFilter, Condition
    {
        public FactionType Faction;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool( instanceManager );
            Faction = FactionType.Plants;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom( source, instanceManager );
            Faction = ( (PlayerInfoCondition) source ).Faction;
        }
    }
}
