/*
 * A single parameterless Bind call for implementers to run their setup.
 */
namespace BravoNor.Game
{
    public interface IBind
    {
        void Bind();
    }
}
