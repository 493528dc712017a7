/*
 * Loads a value by string id; the out parameter lets a string loader serve where a loader of
 * object is expected.
 */
namespace BravoNor.Game
{
    public interface IDataResourcerLoader<out T>
    {
        T Load(string id);
    }
}
