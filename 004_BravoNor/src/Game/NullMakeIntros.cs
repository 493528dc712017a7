/*
 * A MakeIntros implementation whose MakeIntros call ignores the intro order and does nothing.
 */
namespace BravoNor.Game
{
    public class NullMakeIntros : MakeIntros
    {
        public void MakeIntros(IntroOrder introOrder)
        {
            // do nothing
        }
    }
}
