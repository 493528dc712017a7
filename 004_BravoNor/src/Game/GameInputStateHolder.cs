/*
 * Derives the current input state on each Update from the game state, visual turn phase, top
 * effect, fullscreen card animation and drag state. When the state changes it unbinds the tap and
 * drag signals, rebinds them to the commands for the new state, stores the state and dispatches
 * GameInputStateChangedSignal. Update must be called repeatedly; between calls the state and
 * bindings stay as they were.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using PvZcard.Game;
using strange.extensions.command.api;

namespace BravoNor.Game
{
    public class GameInputStateHolder
    {
        /// <summary>
        /// Starts at NotAccepted, so a first Update that also yields NotAccepted binds nothing and
        /// dispatches nothing.
        /// </summary>
        public GameInputState GameInputState = GameInputState.NotAccepted;

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set;}
        [Inject]
        public EffectCollection Effects { private get; set;}
        [Inject]
        public GameInputStateChangedSignal GameInputStateChangedSignal { private get; set; }
        [Inject]
        public DragModel DragModel { private get; set; }
        [Inject]
        public EntityTappedSignal EntityTappedSignal { private get; set; }
        [Inject]
        public EntityDraggedSignal EntityDraggedSignal { private get; set; }
        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }
        [Inject]
        public VisualTurnPhaseModel VisualTurnPhaseModel { private get; set; }
        [Inject]
        public GameModel GameModel { private get; set; }
        [Inject]
        public CardAnimationModel CardAnimationModel { private get; set; }
        [Inject]
        public ICommandBinder CommandBinder { private get; set; }

        [Profiled]
        public void Update()
        {
            GameInputState newInputState = DetermineCurrentInputState();

            if (newInputState != GameInputState)
            {
                // Unbinding first clears both signals, so a state with no case in
                // BindCommandsForState, such as NotAccepted, leaves taps and drags with no
                // command.
                UnbindOldCommands();
                BindCommandsForState(newInputState);

                // The field is set before dispatch, so listeners that read GameInputState see the
                // new value.
                GameInputState = newInputState;
                GameInputStateChangedSignal.Dispatch(GameInputState);
            }
        }

        private void UnbindOldCommands()
        {
            CommandBinder.Unbind(EntityTappedSignal);
            CommandBinder.Unbind(EntityDraggedSignal);
        }

        /// <summary>
        /// Each state binds at most one signal: browsing states bind taps to card inspection, the
        /// card and superblock target states bind drags to play commands, and triggered-effect
        /// targeting binds taps to SelectTargetCommand.
        /// </summary>
        private void BindCommandsForState(GameInputState newInputState)
        {
            switch (newInputState)
            {
                case global::BravoNor.Game.GameInputState.Default:
                case global::BravoNor.Game.GameInputState.Animating:
                case global::BravoNor.Game.GameInputState.SelectCardToPlayInactive:
                case global::BravoNor.Game.GameInputState.SelectCardToPlayActive:
                case global::BravoNor.Game.GameInputState.SelectPlaySuperblock:
                    CommandBinder.Bind<EntityTappedSignal>().To<InspectTappedCardEntityCommand>();
                    break;
                case global::BravoNor.Game.GameInputState.SelectPlayCardTarget:
                    CommandBinder.Bind<EntityDraggedSignal>().To<PlayCardCommand>();
                    break;
                case global::BravoNor.Game.GameInputState.SelectTriggeredEffectPrimaryTarget:
                case global::BravoNor.Game.GameInputState.SelectTriggeredEffectSecondaryTarget:
                    CommandBinder.Bind<EntityTappedSignal>().To<SelectTargetCommand>();
                    break;
                case global::BravoNor.Game.GameInputState.SelectPlaySuperblockTarget:
                    CommandBinder.Bind<EntityDraggedSignal>().To<PlaySuperblockCommand>();
                    break;
            }
        }

        /// <summary>
        /// Checks run in priority order: not playing or game done gives NotAccepted; starting and
        /// mulligan phases give Default before any effect is examined; then no effect or a
        /// fullscreen card animation gives NotAccepted, and an animation that cannot yield gives
        /// Animating. For example, in the mulligan phase the state is Default even with an effect
        /// pending.
        /// </summary>
        private GameInputState DetermineCurrentInputState()
        {
            if (GameModel.GameState != GameState.Playing)
            {
                return GameInputState.NotAccepted;
            }
            Turn currentTurnState = VisualTurnPhaseModel.GetCurrentTurnPhase();
            if (currentTurnState == Turn.StartingPhase)
            {
                return GameInputState.Default;
            }
			if(currentTurnState == Turn.MulliganPhase)
			{
				return GameInputState.Default;
			}
            if (currentTurnState == Turn.GameDonePhase)
            {
                return GameInputState.NotAccepted;
            }
            
            // A null result means no effect is pending, and input is blocked.
            Effect currentEffect = Effects.Peek();
            if (currentEffect == null)
            {
                return GameInputState.NotAccepted;
            }

            if (CardAnimationModel.GetIsFullscreen())
            {
                return GameInputState.NotAccepted;
            }

            if (!EffectAnimationQueue.CanYield())
            {
                return GameInputState.Animating;
            }

            return GetInputStateFromEffectType(currentEffect);
        }

        /// <summary>
        /// An effect aimed at another player gives Animating, so the local player only watches;
        /// otherwise the effect's kind picks the state, and an unrecognised kind stays NotAccepted.
        /// </summary>
        private GameInputState GetInputStateFromEffectType(Effect currentEffect)
        {
            if (!GameModel.IsLocalPlayer(currentEffect.TargetId))
            {
                return GameInputState.Animating;
            }

            GameInputState state = GameInputState.NotAccepted;

            ChooseTargetBlockingEffect chooseTargetEffect = currentEffect as ChooseTargetBlockingEffect;
            if (chooseTargetEffect != null)
            {
                // The Primary phase maps to the primary-target state; every other phase maps to
                // the secondary one.
                var targetingPhase = chooseTargetEffect.Phase;
                if (targetingPhase == TargetingPhase.Primary)
                {
                    state = GameInputState.SelectTriggeredEffectPrimaryTarget;
                }
                else
                {
                    state = GameInputState.SelectTriggeredEffectSecondaryTarget;
                }
            }
            else if (currentEffect is SuperblockPhaseBlockingEffect)
            {
                if (DragModel.IsDragging())
                {
                    state = GameInputState.SelectPlaySuperblockTarget;
                }
                else
                {
                    state = GameInputState.SelectPlaySuperblock;
                }
            }
            else if (GameStateUtils.IsEffectPlayCardPhase(currentEffect))
            {
                // The hand drag is checked first, so dragging from hand gives
                // SelectCardToPlayActive and any other drag gives SelectPlayCardTarget.
                if (DragModel.IsDragging() && DragModel.InHand)
                {
                    state = GameInputState.SelectCardToPlayActive;
                }
                else if (DragModel.IsDragging())
                {
                    state = GameInputState.SelectPlayCardTarget;
                }
                else
                {
                    state = GameInputState.SelectCardToPlayInactive;
                }
            }
            return state;
        }
    }
}
