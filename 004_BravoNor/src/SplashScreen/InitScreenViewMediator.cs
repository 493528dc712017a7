/*
 * Mediator that destroys the init screen view's game object when the hide signal is dispatched. It
 * subscribes on register and unsubscribes on remove, so the listener does not outlive the view.
 */
using BravoNor.Game;

using strange.extensions.mediation.impl;

using System;
using UnityEngine;

namespace BravoNor.SplashScreen
{	
	public class InitScreenViewMediator : Mediator
	{
		[Inject] public InitScreenView View { private get; set; }
		[Inject] public HideInitScreenSignal HideIntroScreenSignal { private get; set; }
		
		public override void OnRegister()
		{
			HideIntroScreenSignal.AddListener(HideScreen);
		}

		public override void OnRemove()
		{
			HideIntroScreenSignal.RemoveListener(HideScreen);
		}
		
		public void HideScreen()
		{
			UnityEngine.Object.Destroy(View.gameObject);
		}
	}
}
