/*
 * Starts SocialService and calls Retain so the command stays alive until a callback runs. On
 * success, it pops the top screen only when that screen is named "OnlineRequiredForIdentity", then
 * calls Release. On failure, it dispatches OnlineRequiredForIdentitySignal without calling
 * Release, so the command stays retained.
 */
using System;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Identity;

namespace BravoNor.Social
{
	public class SetupIxlaRiaAndInitiateIdentityCommand : TimedCommand
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public OnlineRequiredForIdentitySignal OnlineRequiredSignal { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		protected override void OnExecute()
		{
			Retain();
			this.SocialService.Start(OnNimbleInitializeInvoked, OnNimbleInitializeFailedWithoutIdentity);
		}

		private void OnNimbleInitializeInvoked()
		{
			ScreenRequest topScreen = ScreenLoader.GetTopScreen();

			if (topScreen != null)
			{
				string screenName = topScreen.Name;

				if (!string.IsNullOrEmpty(screenName))
				{
					// This comparison is ordinal, so the case must match exactly.
					bool popScreen = string.Equals("OnlineRequiredForIdentity", screenName);

					if (popScreen)
					{
						ScreenLoader.PopScreen();
					}
				}
			}

			Release();
		}

		private void OnNimbleInitializeFailedWithoutIdentity()
		{
			OnlineRequiredSignal.Dispatch();
		}
	}
}
