/*
 * Loads a card avatar from its path or a backup path and attaches it to the card shell.
 */
namespace BravoNor.Game
{
    public class CardAvatarAssetTask : LoadAndInstantiateAssetTask<CardAvatarViewComponent>, CardShellPieceProvider
    {
        public CardAvatarAssetTask( string path, string backupPath ) : base( path, backupPath )
        {
        }

        public void AddAssetToCardShell( CardView cardShell )
        {
            // Stores the path that actually loaded before the shell receives the avatar.
            Asset.PrefabPath = GetLoadedPrefabPath();
            cardShell.SetAvatar ( Asset );
        }
    }
}
