/*
 * Adds a Faction value to Multiplier; both overrides run the base first, then reset sets
 * FactionType.Plants and deep copy copies the source's faction.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class SunGainedMultiplier : Multiplier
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
            Faction = ( (SunGainedMultiplier) source ).Faction;
        }
    }
}
