using strange.extensions.signal.impl;

namespace BravoNor.AgeGate
{
    public class BlockingDialogDismissedSignal : Signal
    {
    }
}
