/*
 * Plain holder of three integer UI behaviour progress properties.
 */
namespace BravoNor.Engine.Utilities
{
	public class UIBehaviorProgressPersistence
	{
		public int UIBehaviorEntrySource { get; set; }
		public int UIBehaviorType { get; set; }
		public int TimeSpentSoFarOnCurrentEvent { get; set; }
	}
}
