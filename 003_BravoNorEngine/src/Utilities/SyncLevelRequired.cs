/*
 * Sync levels that can be requested per data type; None is 0, the default.
 */
namespace BravoNor.Engine.Utilities
{
	public enum SyncLevelRequired
	{
		None,
		IfDelta,
		AlwaysTry,
		MustSucceed
	}
}
