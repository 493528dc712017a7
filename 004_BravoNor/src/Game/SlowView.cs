/*
 * A view that shows and hides, signals when it completes, and supplies freeze and unfreeze
 * timings, a tint color and a saturation.
 */
using BravoNor.Common;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public interface SlowView : ViewObject
    {
        void Show();
        void Hide();
        Signal GetCompleteSignal();
        float GetFreezeAnimationTime();
        float GetUnfreezeAnimationTime();
        Color GetFreezeColor();
        float GetFreezeSaturation();
    }
}
