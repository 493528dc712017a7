/*
 * Runs the intros in the given order of local and opponent player.
 */
namespace BravoNor.Game
{
    public interface MakeIntros
    {
        void MakeIntros(IntroOrder order);
    }
}
