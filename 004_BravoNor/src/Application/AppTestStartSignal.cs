/*
 * Payload-free signal that AppMinimalRoot and AppTestRoot bind their start commands to and
 * dispatch.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class AppTestStartSignal : Signal
    {
        public AppTestStartSignal()
            : base()
        {
        }
    }
}
