using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Defines a condition which is provided a query then checks if the query returns entities.
    /// </summary>
    public class QueryEntityCondition : EntityFilter
    {
        /// <summary>
        /// Gets or sets the query whose resulting entities are evaluated.
        /// </summary>
        public EntityQuery Finder { get; set; }

        /// <summary>
        /// Determines how the result of the underlying query is evaluated.
        /// </summary>
        public QueryEntityConditionEvaluationType ConditionEvaluationType { get; set; }
    }

    /// <summary>
    /// EntitiesNotEmpty is the zero value, so a condition whose ConditionEvaluationType is never
    /// set evaluates as EntitiesNotEmpty.
    /// </summary>
    public enum QueryEntityConditionEvaluationType
    {
        EntitiesNotEmpty,
        EntitiesEmpty
    }
}
