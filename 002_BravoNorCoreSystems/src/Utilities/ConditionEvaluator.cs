using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// Decides whether one kind of condition on an effect entity holds for a trigger.
    /// </summary>
    public interface ConditionEvaluator
    {
        bool Evaluate(Condition condition, Entity effectEntity, EntityQueryContext context);
    }
}
