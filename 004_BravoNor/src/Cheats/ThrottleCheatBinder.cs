/*
 * Binds a named ThrottleCheatEnabledProvider for one cheat, backed by PlayerPrefs and using
 * defaultValue until a value is stored.
 */
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Cheats
{
	public static class ThrottleCheatBinder
	{
		public static IInjectionBinding BindThrottleCheat(IInjectionBinder binder, ThrottleCheats throttleCheat, bool defaultValue)
		{
			return binder.Bind<ThrottleCheatEnabledProvider>().ToName(throttleCheat).ToValue(new BaseThrottleCheatEnabledProvider(throttleCheat, defaultValue));
		}
	}
}
