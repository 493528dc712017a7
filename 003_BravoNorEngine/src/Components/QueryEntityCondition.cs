/*
 * EntityFilter condition that owns an optional EntityQuery and an evaluation type. Pooling returns
 * the query to the pool, and copying acquires a new query of the source's runtime type and
 * deep-copies into it.
 */
namespace BravoNor.Engine.Components
{
    public class QueryEntityCondition : EntityFilter, Condition
    {
        public EntityQuery Finder;
        public QueryEntityConditionEvaluationType ConditionEvaluationType;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            // Only a non-null query is returned and nulled, and the base filter's own reset runs
            // first.
            if (Finder != null)
            {
                instanceManager.Return(Finder);
                Finder = null;
            }
            // All is the evaluation type after pooling.
            ConditionEvaluationType = QueryEntityConditionEvaluationType.All;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            // Nulled before copying, so a null source query leaves this one null instead of
            // keeping a previous reference.
            Finder = null;
            if (((QueryEntityCondition)source).Finder != null)
            {
                // Acquiring by runtime type keeps a subclass query as that subclass in the copy.
                var finder = (EntityQuery)instanceManager.Acquire(((QueryEntityCondition)source).Finder.GetType());
                finder.DeepCopyFrom(((QueryEntityCondition)source).Finder, instanceManager);
                Finder = finder;
            }
            
            ConditionEvaluationType = ((QueryEntityCondition)source).ConditionEvaluationType;
        }
    }
}
