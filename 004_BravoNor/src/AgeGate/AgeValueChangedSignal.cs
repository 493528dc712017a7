using strange.extensions.signal.impl;

namespace BravoNor.AgeGate
{
    /// <summary>
    /// Carries the whole-year age chosen on the slider.
    /// </summary>
    public class AgeValueChangedSignal : Signal<int>
    {
    }
}
