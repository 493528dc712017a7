using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Score one play (a target choice) and keep it in the AI context if it is the best so far.
    /// </summary>
    public class AiSimulateAndScoreActionDescriptor : AiActionDescriptor
    {
        public readonly Play Play = new Play();

        public override string ToDebugString()
        {
            return base.ToDebugString() + " " + Play.Type + " card " + Play.CardId + " targets " + string.Join(",", Play.Targets);
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Play.HandleReturnToPool(instanceManager);
        }
    }
}
