/*
 * Defines the data for a generic error message box and the signal that carries it.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Common
{
    public class GenericErrorMessageBoxParameters
	{
		public string MessageText;
        public string AutomationId;
        public Action OnDialogDismissed;

        public string GetAutomationId()
        {
            // A null or empty id gives GenericErrorMessageBox; an id of Retry gives
            // GenericErrorMessageBox_Retry.
            return string.IsNullOrEmpty(AutomationId) ? "GenericErrorMessageBox" : "GenericErrorMessageBox_" + AutomationId;
        }
	}

	public class ShowGenericErrorMessageBoxSignal : Signal<GenericErrorMessageBoxParameters>
	{
	}
}
