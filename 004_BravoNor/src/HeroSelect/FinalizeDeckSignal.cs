/*
 * A parameterless Strange signal.
 */
using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect
{
    public class FinalizeDeckSignal : Signal {

    }
}
