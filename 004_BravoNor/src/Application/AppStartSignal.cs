/*
 * Payload-free StrangeIoC signal; AppStartBinder binds the full start-up command chain to it.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class AppStartSignal : Signal
    {
        public AppStartSignal()
        {
        }
    }
}
