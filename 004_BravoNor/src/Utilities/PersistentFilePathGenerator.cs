/*
 * Turns a path relative to the persistent data path into a full path.
 */
namespace BravoNor.Utilities
{
	public interface PersistentFilePathGenerator
	{
		string GenerateFullPath(string pathRelativeToPersistentDataPath);
	}
}
