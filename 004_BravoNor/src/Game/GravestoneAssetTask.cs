/*
 * Card-shell piece that gives the base task the gravestone prefab path and later passes that
 * task's Asset to a card shell's SetGravestone.
 */
namespace BravoNor.Game
{
    public class GravestoneAssetTask : InstantiateAndCacheAssetTask<GravestoneViewComponent>, CardShellPieceProvider
    {

        public GravestoneAssetTask()
            : base("Prefabs/CardShell/Gravestone", null)
        {

        }

        public void AddAssetToCardShell(CardView cardShell)
        {
            cardShell.SetGravestone(Asset);
        }
    }
}
