/*
 * Displays one player's sun counter and drives its Animator. The number shown is SunAvailable plus
 * HiddenSunAvailable. When the opponent counter pays for a facedown card, DeductSun moves the cost
 * from available to hidden so the display does not change, and a later DeductHiddenSun removes it
 * with the decrement animation. The view also builds set-available, reset and deduct animations
 * that point back at itself and at the SunDropperView popup that CreateChildren instantiates.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using System.Globalization;
using strange.extensions.context.api;
using TMPro;

namespace BravoNor.Game
{
    [RequireComponent(typeof(Animator))]
    public class SunCountViewComponent : View, SunCountView
    {
        public TextMeshPro SunRemainingUI;
        public ParticleSystem DecrementEmitter;
        private static readonly AnimationParameter IncrementTrigger = "IncrementTrigger";
        private static readonly AnimationParameter DecrementTrigger = "DecrementTrigger";
        private static readonly AnimationParameter CouldNotGetYourShipOutTrigger = "FailedToSpendTrigger";

        /// <summary>
        /// Prefab that CreateChildren instantiates as the gain popup.
        /// </summary>
        public string ResourceDropPrefabPath = "Prefabs/UI/Sun_collection";
        public bool ResourceDropIsLocal = true;
        /// <summary>
        /// Selects ally or opponent behaviour: only OpponentSunCounter hides facedown costs, and
        /// the mediator uses this id both to register the view and to filter failed plays.
        /// </summary>
        public NonEntityViewId ViewId = NonEntityViewId.AllySunCounter;

        private int SunAvailable;
        private int HiddenSunAvailable;
        /// <summary>
        /// Stays at -1 until SetEntityId is called.
        /// </summary>
        private int EntityId = -1;
        private Animator Animator;
        private SunDropperView SunDropper;

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
        }

        public void SetEntityId(int entityId)
        {
            EntityId = entityId;
        }

        public void CreateChildren(ResourceInstantiator instantiator, GameObject parent)
        {
            // Instantiated without adding it to the context, then reparented under the given
            // object.
            GameObject go = instantiator.InstantiatePrefabWithoutContextAdd(ResourceDropPrefabPath);
            SunDropper = go.GetComponent<SunDropperView>();
            SunDropper.transform.parent = parent.transform;
        }

        public void DestroyChildren(ObjectLifecycleManager destroyerOfObjects)
        {
            destroyerOfObjects.Destroy(SunDropper);
            SunDropper = null;
        }

        public void DeductHiddenSun(int amountToDeduct)
        {
            // Pairs with DeductSun's hidden branch; for example, available 2 and hidden 3 shows 5,
            // and deducting 3 here leaves hidden 0 and shows 2.
            HiddenSunAvailable -= amountToDeduct;
            SetSunAvailableText();
            DoDecrementAnimation();
        }

        public void SetAvailableSun(int amount)
        {
            SunAvailable = amount;
            SetSunAvailableText();
        }

        public int GetAvailableSun()
        {
            return SunAvailable;
        }

        public int GetHiddenAvailableSun()
        {
            return HiddenSunAvailable;
        }

        public void DoIncrementAnimation()
        {
            Animator.SetTrigger(IncrementTrigger.Id);
        }

        public void DeductSun(int amountToDeduct, bool isForFacedownCard)
        {
            // On the opponent counter for a facedown card: available 5, hidden 0 and a deduction
            // of 3 give available 2 and hidden 3, still showing 5 with no animation. In any other
            // case the display drops to 2 and animates.
            SunAvailable -= amountToDeduct;
            if (ShouldHideAmount(isForFacedownCard))
            {
                HiddenSunAvailable += amountToDeduct;
            }
            else
            {
                DoDecrementAnimation();
            }

            SetSunAvailableText();
        }

        public void DoDecrementAnimation()
        {
            Animator.SetTrigger(DecrementTrigger.Id);
            // Emits one particle per decrement.
            DecrementEmitter.Emit(1);
        }

        private void SetSunAvailableText()
        {
            int sun = SunAvailable + HiddenSunAvailable;
            // InvariantCulture keeps the digits independent of the device locale.
            SunRemainingUI.text = sun.ToString(CultureInfo.InvariantCulture);
        }

        public int GetEntityId()
        {
            return EntityId;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            // Always false, so this view never claims a point.
            return false;
        }

        public void DoIntro()
        {
            // Skips the trigger while no Animator has been cached, as happens before Awake runs.
            if (null == Animator)
            {
                return;
            }

            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public float GetDeductAnimationTime()
        {
            // A fixed duration of one second, independent of the Animator.
            return 1f;
        }

        private bool ShouldHideAmount(bool isForFacedownCard)
        {
            return isForFacedownCard && ViewId == NonEntityViewId.OpponentSunCounter;
        }

        public void ShowCouldNotAffordToPlayCard()
        {
            Animator.SetTrigger(CouldNotGetYourShipOutTrigger.Id);
        }

        public EffectAnimation CreateSetAvailableSunAnimation(EffectAnimationFactory factory, int amountGained, int availableSun)
        {
            // The shared helper captures SunDropper at creation time, so CreateChildren must run
            // first or the animation holds null.
            SetAvailableSunAnimation anim = CreateSetAvailableSunAnimation(factory);
            anim.AmountGained = amountGained;
            anim.AvailableSun = availableSun;
            return anim;
        }

        private SetAvailableSunAnimation CreateSetAvailableSunAnimation(EffectAnimationFactory factory)
        {
            SetAvailableSunAnimation anim = factory.CreateEffectAnimation<SetAvailableSunAnimation>();
            anim.IsLocal = ResourceDropIsLocal;
            anim.SunDropperView = SunDropper;
            anim.SunView = this;
            return anim;
        }

        public EffectAnimation CreateResetAvailableSunAnimation(EffectAnimationFactory factory, int availableSun)
        {
            SetAvailableSunAnimation anim = CreateSetAvailableSunAnimation(factory);
            // A reset uses the full available sun as the gained amount, so 4 shows a gain of 4,
            // and it also sets ResetSunAtBeginning.
            anim.AmountGained = availableSun;
            anim.AvailableSun = availableSun;
            anim.ResetSunAtBeginning = true;
            return anim;
        }

        public EffectAnimation CreateDeductSunAnimation(EffectAnimationFactory factory, DebuffInfo info)
        {
            DeductSunAnimation anim = factory.CreateEffectAnimation<DeductSunAnimation>();
            anim.Info = info;
            anim.SunView = this;
            return anim;
        }
    }
}
