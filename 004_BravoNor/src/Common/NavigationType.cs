namespace BravoNor.Common
{
	/// <summary>
	/// Screens a navigation button can lead to.
	/// </summary>
	public enum NavigationType
	{
		PlantHq,
		ZombieHq
	}
}
