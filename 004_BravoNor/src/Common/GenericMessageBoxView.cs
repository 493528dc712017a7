/*
 * Plain message box view that exposes its UI parts and forwards button taps through
 * OnButtonTappedSignal.
 */
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Common
{
    public class GenericMessageBoxView : View
    {
        public TextMeshProUGUI MessageText;
        public GameObject Button;
        public TextMeshProUGUI ButtonText;
        public AutomationFindable AutomationFindable;
        public GameObject Background;

        public Signal OnButtonTappedSignal = new Signal();

        /// <summary>
        /// The mediator reads these parameters once, when it registers.
        /// </summary>
        public GenericMessageBoxParameters GenericMessageBoxParameters { get; set; }

        public void OnButtonTapped()
        {
            OnButtonTappedSignal.Dispatch();
        }
    }
}
