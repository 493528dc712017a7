/*
 * Plays a player heal in one step. On start it nods the hero, looks up the player entity by
 * PlayerId and has the life view apply HealAmount, then marks itself done and dispatches
 * CompleteSignal. PlayerId, Hero, Life and HealAmount must be set before it starts, as
 * PlayerViewComponent.CreateHealAnimation does.
 */
using BravoNor.Common;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class PlayerHealAnimation : EffectAnimation
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        #region Data Structure

        public int PlayerId;
        public HeroView Hero;
        public LifeViewComponent Life;
        public int HealAmount;

        #endregion

        #region Internal Data

        private bool IsComplete;

        #endregion

        public override bool IsCompleted()
        {
            return (IsComplete);
        }

        /// <summary>
        /// Yielding is allowed only once the heal has run.
        /// </summary>
        public override bool CanYield()
        {
            return (IsComplete);
        }

        protected override void OnStarted()
        {
            Hero.HeadNod();
            var entity = EntityModel.GetEntityById(PlayerId);
            Life.HealDamage(entity, HealAmount);
            IsComplete = true;

            CompleteSignal.Dispatch(this);
        }
    }
}
