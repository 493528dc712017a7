/*
 * Defines the craft request, whose callback defaults to a no-op, and the signal that carries it.
 */
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Crafting
{
    public class CraftCardRequest
    {
        public CraftCardDto Dto = new CraftCardDto();
        public Action<bool> OnCompletionArgIsSuccess = (b) => {};
    }

    public class CraftCardSignal : Signal<CraftCardRequest> { }
}
