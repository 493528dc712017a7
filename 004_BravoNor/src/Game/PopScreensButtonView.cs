using UnityEngine;
using UnityEngine.UI;

using strange.extensions.mediation.impl;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Game
{
    /// <summary>
    /// Provides a generic way to set up a button that can move multiple screens backward. Useful for UI trees that have
    /// a specified entry point into a deep stack. You can connect this gui to a button, and pop back screens.
    /// </summary>
    public class PopScreensButtonView : View
    {
        #region Data structure

        public string PopToScreenName;
        public int PopCount = 1;

        #endregion

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Pops PopCount screens one by one; 0 or less pops nothing.
        /// </summary>
        public void HandleButtonPressed()
        {
            for (int i = 0; i < PopCount; i++)
            {
                ScreenLoader.PopScreen();
            }
        }

        /// <summary>
        /// A name missing from the stack is logged and ignored rather than thrown, so the button
        /// press leaves the stack as it was.
        /// </summary>
        public void HandlePopToScreenName()
        {
            try
            {
                ScreenLoader.PopToScreen(PopToScreenName);
            }
            catch (BravoNor.Common.ScreenNotFoundOnStackException)
            {
                Logger.LogError("GAME", "PopScreensButtonView is trying to pop to screen " +
                                        PopToScreenName + ", but it's not on the screen stack!");
            }
        }
    }
}
