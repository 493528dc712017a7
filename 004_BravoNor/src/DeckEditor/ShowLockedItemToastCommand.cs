/*
 * Shows the locked-item toast under the injected parent. If an InvalidDeckComponent already sits
 * under the parent it is restarted, otherwise the toast prefab is created there, so repeated
 * triggers reuse one toast instead of stacking copies.
 */
using strange.extensions.context.api;
using BravoNor.UI;
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class ShowLockedItemToastCommand : HeroesCommand
    {
        private const string COROUTINE_KEY = "LockedDeckToastFadeRoutine";

        public ShowLockedItemToastCommand()
        {

        }

        [Inject]
        public Transform ParentTransform { private get; set; }

        [Inject]
        public ResourceInstantiator Instantiator { private get; set; }

        public override void Execute()
        {
            // GetComponentInChildren also checks the parent object itself and, by default, skips
            // inactive objects.
            var existingDeckToast = ParentTransform.gameObject.GetComponentInChildren<InvalidDeckComponent>();
            if(existingDeckToast != null)
            {
                existingDeckToast.Restart();
                return;
            }

            SetupNewToast();
        }

        private void SetupNewToast()
        {
            Instantiator
                .InstantiatePrefabWithoutContextAdd(
                    "Prefabs/UI/InvalidDeckToastScreen",
                    ParentTransform.gameObject);
        }
    }
}
