/*
 * Offers two ways to get an animation. CreateEffectAnimation constructs it with new and then
 * injects its properties, while GetEffectAnimationInstance has the injection binder construct it,
 * which allows constructor injection.
 */
using UnityEngine;

using strange.extensions.injector.api;


namespace BravoNor.Game
{
    public class EffectAnimationFactory
    {
        [Inject]
        public IInjector Injector { private get; set; }

        public virtual T CreateEffectAnimation<T>() where T : EffectAnimation, new()
        {
            var result = new T();
            Injector.Inject(result);
            return result;
        }

        public virtual T GetEffectAnimationInstance<T>() where T : EffectAnimation
        {
            return Injector.binder.GetInstance<T>();
        }
    }
}
