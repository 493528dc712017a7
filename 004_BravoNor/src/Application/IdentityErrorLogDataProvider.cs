/*
 * Adds the user's identity to error logs as a "UserId" key/value pair, returning null when the
 * identity provider reports none. The provider is queried on each call, so the value reflects the
 * identity at the time the log is built.
 */
using System.Collections.Generic;
using BravoNor.Identity;

namespace BravoNor.Application
{
	public class IdentityErrorLogDataProvider : ICustomErrorLogDataProvider
	{
		public const string KEY = "UserId";
		private readonly IdentityProvider IdentityProvider;

		public IdentityErrorLogDataProvider(IdentityProvider identityProvider)
		{
			this.IdentityProvider = identityProvider;
		}

		public KeyValuePair<string, string>? GetCustomErrorLogData()
		{
			if (IdentityProvider.HasIdentity())
			{
				KeyValuePair<string, string> userIdKeyValuePair = new KeyValuePair<string, string>(KEY, IdentityProvider.GetIdentity());
				return userIdKeyValuePair;
			}
			return null;
		}
	}
}
