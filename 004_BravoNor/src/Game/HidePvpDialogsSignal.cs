/*
 * Parameterless signal; dispatching it makes the PvP dialogs mediator hide both dialogs.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class HidePvpDialogsSignal : Signal { }
}
