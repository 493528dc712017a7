using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Makes the executor of a described action, from the pool and injected.
    /// </summary>
    public class AiActionExecutorFactory
    {
        /// <summary>
        /// Lookup is by exact runtime type, so a subclass of a listed descriptor has no entry and
        /// throws.
        /// </summary>
        private static readonly Dictionary<Type, Type> ExecutorTypes = new Dictionary<Type, Type>
        {
            { typeof(AiScoreActionsAndStoreBestInContextDescriptor), typeof(AiScoreActionsAndStoreBestInContextExecutor) },
            { typeof(AiSimulateAndScoreActionDescriptor), typeof(AiSimulateAndScoreActionExecutor) },
            { typeof(AiSimulateActionDescriptor), typeof(AiSimulateActionExecutor) },
        };

        [Inject]
        public InstanceManager Instances { private get; set; }

        public AiActionExecutor CreateExecutorForDescriptor(AiActionDescriptor descriptor)
        {
            Type executorType;
            if (!ExecutorTypes.TryGetValue(descriptor.GetType(), out executorType))
            {
                throw new ArgumentException("no executor for " + descriptor.GetType().Name);
            }
            // The cast throws unless every mapped executor type derives from AiActionExecutor.
            AiActionExecutor executor = (AiActionExecutor)Instances.Acquire(executorType);
            executor.Initialize(descriptor);
            return executor;
        }
    }
}
