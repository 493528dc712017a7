/*
 * Instantiates and caches the faction-specific card back prefab and attaches it to the card shell.
 */
namespace BravoNor.Game
{
    public class CardBackAssetTask : InstantiateAndCacheAssetTask<CardBackViewComponent>, CardShellPieceProvider
    {
        public CardBackAssetTask( BravoNor.Core.Utilities.CardData cardData ) : base( GetCardbackPath( cardData ) )
        {

        }

        /// <summary>
        /// Static because it runs inside the base constructor call; Zombies cards get
        /// CardBack_Zombies, and every other faction gets the plain CardBack.
        /// </summary>
        static string GetCardbackPath( BravoNor.Core.Utilities.CardData cardData )
        {
            string assetPath = cardData.Faction == BravoNor.Engine.FactionType.Zombies ?
                "Prefabs/CardShell/CardBack_Zombies" : "Prefabs/CardShell/CardBack";

            return assetPath;
        }

        public void AddAssetToCardShell( CardView cardShell )
        {
            cardShell.SetCardBack( Asset );
        }
    }
}
