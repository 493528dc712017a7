/*
 * Carries the argument of a native ad's Purchase action as a string.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Draper
{
    public class StartOneClickPurchaseSignal : Signal<string>
    {
    }
}
