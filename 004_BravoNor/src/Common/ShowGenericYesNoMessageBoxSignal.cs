/*
 * Defines the yes/no message box data and its signal.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Common
{
    public class GenericYesNoMessageBoxParameters
    {
        public string MessageText;
        /// <summary>
        /// The button labels and the screen name have defaults, so a caller may set only the
        /// message text and the callbacks.
        /// </summary>
        public string YesButtonText = "BUTTON_TEXT_YES";
        public string NoButtonText = "BUTTON_TEXT_NO";
        public string AutomationId;
        public Action OnYesButtonTapped;
        public Action OnNoButtonTapped;
        /// <summary>
        /// Becomes the overlay screen's name in ShowGenericYesNoMessageBoxCommand.
        /// </summary>
        public string MessageBoxName = "GenericYesNoMessageBox";
    }

    public class ShowGenericYesNoMessageBoxSignal : Signal<GenericYesNoMessageBoxParameters>
	{
	}
}
