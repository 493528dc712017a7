/*
 * Parameterless signal; GoogleBinder routes it to CheckIfAuthenticatedByGoogleCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class CheckIfAuthenticatedByGoogleSignal : Signal
    {
    }
}
