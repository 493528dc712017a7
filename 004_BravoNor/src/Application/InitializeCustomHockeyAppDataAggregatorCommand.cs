using BravoNor.Engine;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Application
{
	public class InitializeCustomHockeyAppDataAggregatorCommand : TimedCommand
	{
		[Inject]
		public ChannelLogger ChannelLogger { protected get; set; }

		[Inject]
		public ICustomErrorLogDataAggregator CustomErrorLogDataAggregator { protected get; set; }

		[Inject]
		public WwwRequestErrorLogDataProvider WwwRequestErrorLogDataProvider { private get; set; }

		[Inject]
        public BravoNor.Identity.IdentityProvider IdentityProvider { private get; set; }

		/// <summary>
		/// The aggregator and standard providers are attached only when a HockeyApp component was
		/// found.
		/// </summary>
		protected override void OnExecute()
		{
			// Looks up the HockeyApp component for the running platform and gives it the injected
			// error-log aggregator. The memory, web-request and identity providers are then
			// registered on that aggregator. In the editor nothing is searched or logged. In a
			// player build that is neither Android nor iOS, no component is found and an error is
			// logged. The Android component is looked for on "ApplicationRoot" and the iOS one on
			// "HockeyAppUnityIOS".
			IHockeyAppBehavior hockeyAppBehavior = FindHockeyAppBehavior();
			if (hockeyAppBehavior != null)
			{
				hockeyAppBehavior.SetCustomErrorLogDataAggregator(CustomErrorLogDataAggregator);

				AddStandardCustomErrorLogDataProviders();
			}
		}

		private IHockeyAppBehavior FindHockeyAppBehavior()
		{
			var defineReader = DefineReader.GetInstance();
			IHockeyAppBehavior hockeyAppBehavior = null;

			if (!defineReader.IsEditor())
			{
				if (defineReader.IsAndroid())
				{
					var appRootObject = UnityEngine.GameObject.Find("ApplicationRoot");
					hockeyAppBehavior = appRootObject.GetComponent<HockeyAppAndroid>();
				}
				else if (defineReader.IsIOS())
				{
					var hockeyAppObject = UnityEngine.GameObject.Find("HockeyAppUnityIOS");
					hockeyAppBehavior = hockeyAppObject.GetComponent<HockeyAppIOS>();
				}


				// This also fires on player platforms other than Android and iOS, since neither
				// branch assigned a component.
				if (hockeyAppBehavior == null)
				{
					ChannelLogger.LogError(LogChannels.COMMANDS, "Could not find HockeyApp component.  Cannot add extra information to the crash reports.");
				}
			}
			return hockeyAppBehavior;
			
		}
	
		/// <summary>
		/// Memory info and identity providers are created here, while the web-request provider is
		/// the injected instance.
		/// </summary>
		private void AddStandardCustomErrorLogDataProviders()
		{
			CustomErrorLogDataAggregator.AddCustomErrorLogDataProvider(new MemoryInfoErrorLogDataProvider());
			CustomErrorLogDataAggregator.AddCustomErrorLogDataProvider(WwwRequestErrorLogDataProvider);
			CustomErrorLogDataAggregator.AddCustomErrorLogDataProvider(new IdentityErrorLogDataProvider(IdentityProvider));
		}
	}
}
