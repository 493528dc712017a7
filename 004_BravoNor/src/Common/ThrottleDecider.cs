using Lanronix.Copernicus;
using LanroNix.Cheats;
using LanroNix.Utilities;
using BravoNor;
using BravoNor.Cheats;
using BravoNor.Game;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
	/// <summary>
	/// The throttle decider.
	/// 
	/// Provides the proper IThrottle depending on the state of the Cheats
	/// </summary>
	public class ThrottleDecider : IThrottleProvider
	{
		/// <summary>
		/// The named injection picks the cheat provider registered under the Copernicus key.
		/// </summary>
		[Inject(ThrottleCheats.Copernicus)]
		public ThrottleCheatEnabledProvider CopernicusThrottleCheatEnabledProvider { private get; set; }

		[Inject]
		public GatsThrottle GatsThrottle { private get; set; }

		[Inject]
		public CheatThrottle CheatThrottle { private get; set; }
        
		public ThrottleDecider()
        {
        }

		/// <summary>
		/// If the cheats are on, it returns the CheatThrottle
		/// Otherwise it returns GatsThrottle
		/// </summary>
		/// <returns>The throttle.</returns>
        public IThrottle GetThrottle()
        {
			if (CopernicusThrottleCheatEnabledProvider.ThrottleCheatEnabled)
            {
                return CheatThrottle;
            }
            else
            {
                return GatsThrottle;
            }
        }
	}
}
