using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Carries out one AI action a step at a time, so it can run in one go, across frames or on
    /// a worker thread.
    /// </summary>
    public abstract class AiActionExecutor : Poolable
    {
        public abstract void Initialize(AiActionDescriptor descriptor);

        public abstract bool IsDone();

        public abstract void UpdateAction();

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public abstract float GetProgress();

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
