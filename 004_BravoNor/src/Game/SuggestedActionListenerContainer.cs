/*
 * Creates a SuggestedActionListener through the injection binder for each config it is given. It
 * assigns the config before calling Start, because the listener's handlers read it, and keeps a
 * reference to every listener it starts.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class SuggestedActionListenerContainer
    {
        private readonly List<SuggestedActionListener> Listeners = new List<SuggestedActionListener>();

        [Inject]
        public IInjectionBinder Factory { private get; set; }

        public virtual void StartListening(SuggestedActionTelemetryConfig config)
        {
            var newListener = Factory.GetInstance<SuggestedActionListener>();
            newListener.Config = config;
            Listeners.Add(newListener);

            newListener.Start();
        }
    }
}
