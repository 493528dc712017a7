/*
 * Loads and caches the card shell prefab and returns its component as a CardView.
 */
namespace BravoNor.Game
{
    public class CardShellAssetTask : InstantiateAndCacheAssetTask<CardViewComponent>
    {
        public CardShellAssetTask() : base("Prefabs/CardShell/CardShell", null)
        {
        }
        public CardView GetView()
        {
            return Asset;
        }
    }
}
