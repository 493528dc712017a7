/*
 * Declares a card back that can be played to the board, shown in hand, or flipped over.
 */
namespace BravoNor.Game
{
    public interface CardBackView : MecanimControlledView, ViewObject
    {
        void HandlePlayedToBoard();

        void ShowInHand();

        void FlipOver();
    }
}
