/*
 * Parameterless signal; GameCenterBinder maps it to
 * CreateGameCenterAuthenticationHandlerObjectCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class CreateGameCenterAuthenticationHandlerObjectSignal : Signal
    {
    }
}
