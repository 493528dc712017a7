/*
 * Shows a buff or debuff on a card. It looks up the card view, applies the attack and health
 * deltas to the card frame, and starts separate attack and health animations through two injected
 * controllers. Completion does not wait for the controllers. A delayed call, using the game pace's
 * buff delay, marks it complete, so the controllers may still be animating then. The resource
 * setters write straight into the controllers, so they work only after injection.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class BuffCardEffectAnimation : EffectAnimation, CardViewProvider
    {
        [Inject]
        public BuffAnimationController AttackController { private get; set; }
        
        [Inject]
        public BuffAnimationController HealthController { private get; set; }
        
        public int CardId;
        public int AttackDelta;
        public int HealthDelta;

        /// <summary>
        /// These setters are write-only and forward to the controllers. BuffComponent assigns them
        /// right after the factory creates the animation.
        /// </summary>
        public GameObject AttackBuffEffectResource
        {
            set { AttackController.BuffEffectResource = value; }
        }

        public GameObject AttackDebuffEffectResource
        {
            set { AttackController.DebuffEffectResource = value; }
        }

        public GameObject HealthBuffEffectResource
        {
            set { HealthController.BuffEffectResource = value;}
        }

        public GameObject HealthDebuffEffectResource
        {
            set { HealthController.DebuffEffectResource = value; }
        }
        
        [Inject]
        public GameConfig GameConfig { private get; set; }
        
        [Inject]
        public TweenFactory TweenFactory { private get; set;}
        
        [Inject]
        public EntityViewMapper ViewMap { private get; set;}
        
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        private CardView Card;
        private bool IsComplete;
        
        public override bool IsCompleted()
        {
            return IsComplete;
        }

        /// <summary>
        /// Yielding waits for completion, unlike BlockMeterTextAnimation, which always allows it.
        /// </summary>
        public override bool CanYield()
        {
            return IsComplete;
        }
        
        public CardView CardView 
        {
            get {return this.Card;} 
        }

        protected override void OnStarted()
        {
            
            // On any null below the error is logged and the animation completes at once.
            this.Card = this.ViewMap.GetViewObject<CardView>(this.CardId);
            if(this.Card == null)
            {
                this.ChannelLogger.LogError("GAME", "Card object is null");
                HandleComplete();
                return;
            }
            if(this.Card.GetFrame() == null)
            {
                this.ChannelLogger.LogError("GAME", "Card.GetFrame() object is null");
                HandleComplete();
                return;
            }
            CardFrameView frame = this.Card.GetFrame();

            // The frame values change before the game object check below, so a card with no game
            // object still shows the new numbers but plays no animation.
            frame.BuffHealth(this.HealthDelta);
            frame.BuffAttack(this.AttackDelta);
            if(this.Card.GetGameObject() == null)
            {
                this.ChannelLogger.LogError("GAME", "Card.GetGameObject() object is null");
                HandleComplete();
                return;
            }
            // The attack effect is parented under the card's game object, and the health effect
            // under the frame's game object.
            this.PlayAttackBuffAnimation(frame, this.Card.GetGameObject());
            this.PlayHealthAnimation(frame);

            this.TweenFactory.DelayedCall(GameConfig.GamePaceConfig.BuffDelayTime, HandleComplete);
        }
        
        private void PlayAttackBuffAnimation(CardFrameView frame, GameObject parent)
        {
            // A Delta of 0 makes that controller finish at once. For example, AttackDelta 0 and
            // HealthDelta 2 plays only the health buff.
            AttackController.Delta = AttackDelta;
            AttackController.BuffState = AnimatorStates.AttackBuffState;
            AttackController.BuffTrigger = AnimatorParameters.AttackBuffTrigger;
            AttackController.DebuffState = AnimatorStates.AttackDebuffState;
            AttackController.DebuffTrigger = AnimatorParameters.AttackDebuffTrigger;
            AttackController.PlayAnimation(frame, parent); 
        }
        
        private void PlayHealthAnimation(CardFrameView frame)
        {
            HealthController.Delta = HealthDelta;
            HealthController.BuffState = AnimatorStates.HealthBuffState;
            HealthController.BuffTrigger = AnimatorParameters.HealthBuffTrigger;
            HealthController.DebuffState = AnimatorStates.HealthDebuffState;
            HealthController.DebuffTrigger = AnimatorParameters.HealthDebuffTrigger;
            HealthController.PlayAnimation(frame, frame.GetGameObject()); 
        }

        /// <summary>
        /// The delayed call is the normal completion path; the early returns above call this
        /// directly.
        /// </summary>
        private void HandleComplete()
        {
            this.IsComplete = true;
            this.CompleteSignal.Dispatch(this);
        }

    }
}
