using System;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// The game's settings for the SDK. The anonymous secret is made once per install and kept in
	/// the player preferences, so the same anonymous persona signs in on every start.
	/// </summary>
	public static class NimbleGameConfig
	{
		private const string AnonymousSecretKey = "NimbleAnonymousSecret";

		public static string GetAnonymousSecret()
		{
			string secret = PlayerPrefs.GetString(AnonymousSecretKey, string.Empty);
			if (string.IsNullOrEmpty(secret))
			{
				secret = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(AnonymousSecretKey, secret);
				PlayerPrefs.Save();
			}
			return secret;
		}
	}
}
