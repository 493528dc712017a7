/*
 * Destroys the context's root view GameObject through the injected ObjectLifecycleManager. Execute
 * does not call Retain, so the command completes when it returns.
 */
using BravoNor.Application;
using UnityEngine;
using strange.extensions.context.api;

namespace BravoNor
{
    public class DestroyCurrentContextCommand : HeroesCommand
    {
        [Inject( ContextKeys.CONTEXT_VIEW )] public GameObject ContextView { private get; set; }
        [Inject] public ObjectLifecycleManager ObjectLifeManager { private get; set; }

        public override void Execute()
        {
            ObjectLifeManager.Destroy( ContextView );
        }
    }
}
