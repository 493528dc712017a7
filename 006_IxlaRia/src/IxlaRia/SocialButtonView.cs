/*
 * Turns clicks on SocialButton into its own parameterless signal, exposed read-only as
 * OnSocialButtonClickedSignal. Awake always creates the signal but attaches the click listener
 * only when SocialButton is assigned. Without an assigned button, the signal never fires.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class SocialButtonView : View
	{
		private Signal socialButtonClickedSignal;
        public Signal OnSocialButtonClickedSignal { get { return socialButtonClickedSignal; } }

		[SerializeField]
		public Button SocialButton;

		protected override void Awake ()
		{	
			socialButtonClickedSignal = new Signal();
			if(SocialButton != null)
			{
				SocialButton.onClick.AddListener(SocialButtonClickEvent);
			}
		}

		void SocialButtonClickEvent()
		{
			socialButtonClickedSignal.Dispatch();
		}

        /// <summary>
        /// This uses SocialButton with the same null check that Awake has.
        /// </summary>
        protected override void OnDestroy()
        {
            if(SocialButton != null)
            {
                SocialButton.onClick.RemoveAllListeners();
            }
            base.OnDestroy();
        }
    }
}
