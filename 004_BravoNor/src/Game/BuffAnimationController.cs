/*
 * Plays one stat change on a Mecanim view. The sign of Delta picks either the buff or the debuff
 * prefab, animator state and trigger; a Delta of 0 completes at once without animating. For a
 * nonzero Delta, an effect prefab is spawned under the parent and the trigger is set. Completion
 * comes when the animator exits the chosen state. The caller must set Delta, the resources, the
 * states and the triggers before PlayAnimation.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class BuffAnimationController
    {
        [Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
        
        public int Delta;
        public GameObject BuffEffectResource;
        public GameObject DebuffEffectResource;

        public AnimationParameter BuffState;
        public AnimationParameter DebuffState;

        public AnimationParameter BuffTrigger;
        public AnimationParameter DebuffTrigger;

        public bool IsComplete;

        public readonly Signal CompleteSignal = new Signal();

        public void PlayAnimation(MecanimControlledView view, GameObject parent)
        {
            // With a Delta of 0, no prefab is spawned, no trigger is set and CompleteSignal fires
            // inside this call.
            if(Delta == 0)
            {
                Complete();
                return;
            }
            CreateEffectPrefab(parent);
            SetAnimatorState(view);
        }

        /// <summary>
        /// Only a negative value counts as a debuff: 3 is a buff and -2 is a debuff.
        /// </summary>
        private bool IsDebuff()
        {
            return Delta < 0;
        }

        private void SetAnimatorState(MecanimControlledView view)
        {
            StateMachineBehaviourListener listener = view.GetStateChangeListener();
            if (IsDebuff())
            {
                // The exit handler is registered before the trigger is set, so the state's exit
                // cannot arrive before anything is listening.
                listener.RegisterExitAction(DebuffState.Id, HandleAnimationComplete);
                view.SetTrigger(DebuffTrigger);
            }else{
                listener.RegisterExitAction(BuffState.Id, HandleAnimationComplete);
                view.SetTrigger(BuffTrigger);
            }
        }

        private void CreateEffectPrefab(GameObject parent)
        {
            GameObject prefabResource = IsDebuff()? DebuffEffectResource : BuffEffectResource;
            // A null resource skips the visual effect only; the animator trigger still fires, and
            // completion still waits for the state exit.
            if(prefabResource != null)
            {
                GameObject buff = this.ResourceInstantiator.InstantiatePrefabWithoutContextAdd(prefabResource, null);
                // The prefab is created without a parent, then parented and set to local zero so
                // it sits at the parent's origin.
                buff.transform.parent = parent.transform;
                buff.transform.localPosition = Vector3.zero;
                buff.EnsureComponent<DestroyAfterAnimation>();
            }
        }
        
        private void HandleAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener listener = (StateMachineBehaviourListener) sender;
            // Both registrations are removed because the handler does not know which state it was
            // registered for.
            listener.UnRegisterExitAction(DebuffState.Id, HandleAnimationComplete);
            listener.UnRegisterExitAction(BuffState.Id, HandleAnimationComplete);
            Complete();
        }

        private void Complete()
        {
            this.IsComplete = true;
            this.CompleteSignal.Dispatch();
        }
    }
}
