namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Changes the target card's sun cost by SunCostDelta as a modifier of group GroupId, which
    /// lasts for BuffDuration; RemoveModifySunCostEffect takes it away.
    /// </summary>
    public class ModifySunCostEffect : NonBlockingEffect
    {
        public int SunCostDelta = 0;
        public string GroupId;
        public EffectDuration BuffDuration = EffectDuration.Permanent;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            SunCostDelta = 0;
            GroupId = null;
            BuffDuration = EffectDuration.Permanent;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (ModifySunCostEffect)source;
            SunCostDelta = other.SunCostDelta;
            GroupId = other.GroupId;
            BuffDuration = other.BuffDuration;
        }
    }
}
