namespace BravoNor.Common
{
	/// <summary>
	/// Makes the key under which a material made for the source is cached.
	/// </summary>
	public interface IMaterialCacheHashCreator<T>
	{
		int Generate(T source);
	}
}
