/*
 * Takes a vertical visible range and releases or acquires objects based on their visibility.
 */
namespace BravoNor.UI
{
    public interface VerticalVisibilityHandler
    {
        void OnVisibilityChanged(float top, float bottom);
        void RelinquishInvisibleObjects();
        void AcquireVisibleObjects();
    }    
}
