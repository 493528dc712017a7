/*
 * A Strange signal that carries the CardColor to describe.
 */
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect
{
    public class ShowCardColorDescriptionSignal : Signal<CardColor>
    {
    }
}
