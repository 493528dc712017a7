/*
 * Wraps a command binding in the PvP executable for PvP match types and in the default executable
 * for all others.
 */
using strange.extensions.command.api;
using BravoNor.Engine.Utilities;

namespace BravoNor.Game
{
	public class BindConfigurationDecider
	{
		public IExecutable Decide(ICommandBinding binding, MatchType matchType)
		{
			if (matchType.IsPvp())
			{
				return new PVPBindingExecutable(binding);
			}
			return new DefaultBindingExecutable(binding);
		}
	}
}
