/*
 * When the mediator registers, it sets the view's text once: to the persona name chosen by the
 * user if one has been set, otherwise to the view's FallbackText. Nothing here updates the text
 * after registration.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using UnityEngine.UI;

namespace BravoNor.Social
{
	public class SocialNameDisplayView : View 
	{
		public Text NameText;
		public string FallbackText;
	}

	public class SocialNameDisplayMediator : Mediator
	{
		[Inject]
		public SocialNameDisplayView View { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		public override void OnRegister()
		{
			View.NameText.text = SocialService.HasPersonaNameBeenSetByUser()? SocialService.GetPersonaNameSetByUser(): View.FallbackText;
		}
	}
}
