/*
 * Returns a MakeIntros object, which is then given an IntroOrder to run.
 */
namespace BravoNor.Game
{
    public interface IntroDecider
    {
        MakeIntros Decide();
    }
}
