/*
 * Signal that carries a HeroesPresenceKey for setting presence status.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class SetPresenceStatusSignal : Signal<HeroesPresenceKey>
    {        
    }
}
