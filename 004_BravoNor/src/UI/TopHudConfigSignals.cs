/*
 * Signal types that carry a TopHudConfig to apply or override, plus one that removes the override.
 */
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
    public class ApplyTopHudConfigSignal : Signal<TopHudConfig>
    {
    }

    public class OverrideTopHudConfigSignal : Signal<TopHudConfig>
    {
    }

    public class RemoveOverrideTopHudConfigSignal : Signal
    {
    }
}
