/*
 * Something that can be shown and hidden with no further arguments.
 */
namespace BravoNor.Game
{
    public interface PersistentVisual
    {
        void Show();
        void Hide();
    }
}
