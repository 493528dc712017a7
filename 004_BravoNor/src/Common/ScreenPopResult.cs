/*
 * Holds the outcome of popping a screen: the popped request, its layer index, whether the layer
 * was removed, and whether the removed screen was hidden.
 */
namespace BravoNor.Common
{
    public struct ScreenPopResult
    {
        public ScreenRequest PoppedScreen;
        public int LayerIndex;
        public bool WasLayerRemoved;
        public bool WasRemovedScreenHidden;
    }
}
