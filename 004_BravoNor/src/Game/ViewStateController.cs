/*
 * Wraps an animator controller given at construction and lets derived classes set parameters
 * conditionally.
 */
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public class ViewStateController
    {
        private readonly AnimatorController Animator;

        public ViewStateController(AnimatorController animator)
        {
            Animator = animator;
        }

        /// <summary>
        /// Sets the parameter only when the entity has a component of type T; otherwise the
        /// animator is left unchanged.
        /// </summary>
        protected void SetParameterForComponent<T>(AnimationParameter parameter, Entity entity) where T : Component
        {
            var hasMatchingComponent = entity.HasComponent<T>();
            if (hasMatchingComponent)
            {
                Animator.SetParameter(parameter);
            }
        }
    }
}
