/*
 * Releases the asset bundles of the current board. Three names are used: the fixed "BoardShell",
 * the board name from BoardNameDecider and the faction shell name. Each name becomes a full asset
 * path, then a bundle name from the path provider, and that bundle is released from the heap.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
    public class BoardAssetUnloader
    {
        [Inject] public BoardFactionShellNameDecider FactionNameDecider {private get; set;}
        [Inject] public BoardNameDecider BoardNameDecider {private get; set;}
        [Inject] public BoardAssetBundlePathCreator AssetBundlePathCreator { private get; set; }
        [Inject] public AssetPathProviderInterface PathProvider { private get; set; }
        [Inject] public AssetBundleHeap AssetBundleHeap { private get; set; }

        public void UnloadBoards()
        {
            UnloadBoard("BoardShell");
            UnloadBoard(BoardNameDecider.Decide());
            UnloadBoard(FactionNameDecider.GetBoardFactionShellName());
        }
        
        /// <summary>
        /// The three-step lookup must match how the bundle was named when loaded; otherwise a
        /// different bundle name reaches ReleaseBundle.
        /// </summary>
        private void UnloadBoard(string name)
        {
            string fullPath = AssetBundlePathCreator.GetFullAssetPath(name);
            string bundleName = PathProvider.AssetPathToBundleName(fullPath);
            AssetBundleHeap.ReleaseBundle(bundleName);
        }
    }
}
