/*
 * Yes/no dialog view that forwards each button press through its own signal and holds the
 * parameters its mediator reads.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.Common
{
    public class GenericYesNoMessageBoxView : View
    {
        public TextMeshProUGUI MessageText;
        public TextMeshProUGUI YesButtonText;
        public TextMeshProUGUI NoButtonText;
        public AutomationFindable AutomationFindable;

        public Signal OnYesPressedSignal = new Signal();
        public Signal OnNoPressedSignal = new Signal();

        public GenericYesNoMessageBoxParameters Parameters;

        public GenericYesNoMessageBoxView()
        {
        }

        public void OnYesPressed()
        {
            OnYesPressedSignal.Dispatch();
        }

        public void OnNoPressed()
        {
            OnNoPressedSignal.Dispatch();
        }

        /// <summary>
        /// Only stores the parameters. The mediator applies them when it registers, so a call after
        /// that changes nothing on screen.
        /// </summary>
        public void Configure(GenericYesNoMessageBoxParameters parameters)
        {
            Parameters = parameters;
        }
    }
}
