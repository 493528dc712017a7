/*
 * Returns data by string id, with a covariant result type so results can widen to a base type.
 */
namespace BravoNor.Game
{
    public interface IFileReaderDataService<out T>
    {
        T GetData(string id);
    }
}
