/*
 * Loads and caches the target icon prefab through the base task, and hands the cached instance to
 * a card shell when asked.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class TargetIconAssetTask : InstantiateAndCacheAssetTask<TargetIconViewComponent>, CardShellPieceProvider
    {
        public TargetIconAssetTask() : base("Prefabs/CardShell/TargetIcon")
        {
        }

        public void AddAssetToCardShell(CardView cardShell)
        {
            cardShell.SetTargetIcon(Asset);
        }
    }
}
