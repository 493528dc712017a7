/*
 * Unity object that creates and starts an AutomatedGamePlayerContext in Awake.
 */
using strange.extensions.context.impl;
using strange.extensions.context.api;

namespace BravoNor.Cheats.Automation
{
    public class AutomatedGamePlayerRoot : ContextView
    {
        void Awake()
        {
            context = new AutomatedGamePlayerContext(this, true);
            context.Start();
        }
    }
}
