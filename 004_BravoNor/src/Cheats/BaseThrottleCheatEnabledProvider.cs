/*
 * Stores an on/off cheat flag in PlayerPrefs under a key built from the cheat value, falling back
 * to the constructor default until the setter first writes a value.
 */
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Cheats
{
	public class BaseThrottleCheatEnabledProvider : ThrottleCheatEnabledProvider
	{
		private const string PLAYER_PREFS_KEY_PREFIX = "pvzheroes_";
		private const int OFF_VALUE = 0;
		private const int ON_VALUE = 1;

		private readonly bool DefaultValue;
		private readonly string PlayerPrefsKey;

		public BaseThrottleCheatEnabledProvider(ThrottleCheats throttleCheat, bool initialValue)
		{
			PlayerPrefsKey = PLAYER_PREFS_KEY_PREFIX + throttleCheat;
			DefaultValue = initialValue;
		}

		public bool ThrottleCheatEnabled
		{
			get
			{
				if(!PlayerPrefs.HasKey(PlayerPrefsKey))
				{
					return DefaultValue;
				}

				// Any stored value other than 1 reads as disabled.
				return PlayerPrefs.GetInt(PlayerPrefsKey) == ON_VALUE;
			}

			set { PlayerPrefs.SetInt(PlayerPrefsKey, value ? ON_VALUE : OFF_VALUE); }
		}
	}
}
