/*
 * A Strange signal that carries the HeroConfig to describe.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect
{
    public class ShowHeroDescriptionSignal : Signal<HeroConfig>
    {
    }
}
