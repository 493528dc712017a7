/*
 * Signal whose single payload is a ToastArguments describing the toast to show.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class ShowFeatureUnlockToastScreenSignal : Signal<ToastArguments>
    {
    }
}
