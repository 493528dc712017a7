namespace BravoNor.Common
{
	/// <summary>
	/// A view that loads the resources it instantiates later ahead of use.
	/// </summary>
	public interface PreloadableResource
	{
		void Preload(ResourceInstantiator instantiator);
	}
}
