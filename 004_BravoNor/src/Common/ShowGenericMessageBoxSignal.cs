/*
 * Holds the text, button and background options for a generic message box, plus the signal that
 * carries them.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Common
{
    public class GenericMessageBoxParameters
	{
		public bool     ShowBackground;
        /// <summary>
        /// The button is shown unless turned off, and the background is hidden unless turned on.
        /// </summary>
        public bool     ShowButton = true;
        public string   MessageText;
        public string   ButtonText;
        public string   AutomationId;
	    public Action   OnButtonTapped;
	}

	public class ShowGenericMessageBoxSignal : Signal<GenericMessageBoxParameters>
	{
	}
}
