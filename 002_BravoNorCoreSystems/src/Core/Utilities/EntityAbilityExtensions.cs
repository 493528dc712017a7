using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public static class EntityAbilityExtensions
    {
        /// <summary>
        /// True when the entity holds the ability and at least one of its counters is left.
        /// </summary>
        public static bool HasGrantableAbility<T>(this Entity entity) where T : GrantableAbility
        {
            T ability = entity.GetComponent<T>();
            return ability != null && ability.IsActive();
        }
    }
}
