/*
 * Instantiates and caches a card frame prefab, with an optional backup path, and attaches it to
 * the card shell.
 */
namespace BravoNor.Game
{
    public class CardFrameAssetTask : InstantiateAndCacheAssetTask<CardFrameViewComponent>, CardShellPieceProvider
    {
        public CardFrameAssetTask( string path, string backupPath = null ) : base( path, backupPath )
        {
        }

        public void AddAssetToCardShell( CardView cardShell )
        {
            cardShell.SetFrame( Asset );
        }
    }
}
