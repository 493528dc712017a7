/*
 * Adds a faction to the Multiplier divider, calling the base reset and copy so Divider is handled
 * there; Plants is the faction after pooling.
 */
namespace BravoNor.Engine.Components
{
    public class HeroHealthMultiplier : Multiplier
    {
        public FactionType Faction;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Faction = FactionType.Plants;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            Faction = ((HeroHealthMultiplier)source).Faction;
        }
    }
}
