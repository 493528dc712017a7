/*
 * Plain holder of three integer funnel progress properties.
 */
namespace BravoNor.Engine.Utilities
{
	public class FunnelPersistence
	{
		public int FunnelVersion { get; set; }
		public int LastCompletedFunnelEvent { get; set; }
		public int TimeSpentSoFarOnCurrentEvent { get; set; }
	}
}
