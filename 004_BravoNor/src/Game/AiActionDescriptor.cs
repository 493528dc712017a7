using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// One step of the AI's play for a player, described; an executor carries it out.
    /// </summary>
    public abstract class AiActionDescriptor : Poolable
    {
        public int PlayerId = -1;

        public virtual string ToDebugString()
        {
            return GetType().Name + "[player " + PlayerId + "]";
        }

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            PlayerId = -1;
        }
    }
}
