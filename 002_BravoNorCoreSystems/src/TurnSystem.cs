/*
 * Schedules a full turn whenever the game starts or a turn ends. The turn is a TurnStartEffect
 * carrying the turn count, then state-check effects, a TurnStartCompleteEffect, the phase effects
 * from the factory and a closing TurnEndEffect. Each is added as its own group in that order.
 * Because the queued TurnEndEffect is routed back here, finishing one turn schedules the next.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
    public class TurnSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public TurnEffectsFactory EffectsFactory { private get; set; }

        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }

        [Inject]
        public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(Effect effect)
        {
            AddTurnStartEffect();
            AddEffect<TurnStartCompleteEffect>();
            AddPhaseEffects();
            AddEffect<TurnEndEffect>();
        }

        private void AddTurnStartEffect()
        {
            TurnStartEffect newTurn = AddEffect<TurnStartEffect>();
            // The count is read when the turn is queued, not when the TurnStartEffect is later
            // processed.
            newTurn.TurnCount = TurnCountGetter.GetTurnCount();
            // State-check effects are requested after the turn-start group is added and before
            // TurnStartCompleteEffect is added.
            StateCheckEffectAdder.AddStateCheckEffects();
        }

        private void AddPhaseEffects()
        {
            PoolableList<Effect> turnEffects = EffectsFactory.CreateTurnEffects();
            foreach (Effect effect in turnEffects)
            {
                Effects.AddGroup(effect);
            }

            Instances.Return(turnEffects);
        }

        private T AddEffect<T>() where T : Effect
        {
            T effect = Instances.Acquire<T>();
            Effects.AddGroup(effect);
            return effect;
        }
    }
}
