/*
 * Declares one method that loads a byte array for a string id.
 */
namespace BravoNor.Common.AssetBundles
{
    public interface BytesLoader
    {
        byte[] Load(string id);
    }
}
