/*
 * Dismissers fire DismissSignal once their condition is met, between StartWaitingForDismissal and
 * StopWaitingForDismissal. The factory maps a dismiss config's type to a dismisser resolved from
 * the injection binder. For WaitForSeconds it copies the config's wait time onto the dismisser,
 * and any type not listed falls back to TapScreenDismisser.
 */
using strange.extensions.signal.impl;
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public abstract class GameEventDismisser
    {
        /// <summary>
        /// Subclasses dispatch this signal; listeners attach to it to learn that the event was
        /// dismissed.
        /// </summary>
        public readonly Signal DismissSignal = new Signal();
        
        protected GameEventDismisser() {}

        public abstract void StartWaitingForDismissal();
        public abstract void StopWaitingForDismissal();
    }

    public class GameEventDismisserFactory {
        public GameEventDismisserFactory() {}

        [Inject]
        public strange.extensions.injector.api.IInjectionBinder Binder { private get; set; }

        /// <summary>
        /// Resolving through the binder fills each dismisser's injected properties. TimeToWait is
        /// set after resolution but before StartWaitingForDismissal reads it.
        /// </summary>
        public virtual GameEventDismisser CreateDismisser(GameEventDismissConfig config) {
            switch (config.Type) {
            case GameEventDismissType.WaitForPlay:
                return Binder.GetInstance<PlayNextCardDismisser>();
            case GameEventDismissType.WaitForSeconds:
                var dismisser =  Binder.GetInstance<WaitForSecondsDismisser>();
                dismisser.TimeToWait = config.TimeToWait;
                return dismisser;
            case GameEventDismissType.WaitForFight:
                return Binder.GetInstance<TapFightButtonDismisser>();
            default:
                return Binder.GetInstance<TapScreenDismisser>();
            }
        }
    }
}
