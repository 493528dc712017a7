/*
 * Declares handling an integer animation event id and resetting the listener's state.
 */
namespace BravoNor.Game
{
    public interface CardAvatarAnimationEventListener
    {
        void HandleEvent(int eventId);

        void ResetState();
    }
}
