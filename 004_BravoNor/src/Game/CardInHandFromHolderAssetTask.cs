/*
 * Loads a sprite holder asset through the caching base task and keeps the sprite for one card id,
 * to put on a card shell. HandleAssetCached fills Sprite; before it runs, AddAssetToCardShell
 * passes the default null.
 */
using UnityEngine;
using BravoNor.CardFaceSprites;

namespace BravoNor.Game
{
    public class CardInHandFromHolderAssetTask : LoadAndCacheAssetTask<CardFaceSpriteHolder>, CardShellPieceProvider
    {
        private readonly int CardId;
        private Sprite Sprite;

        public CardInHandFromHolderAssetTask(int cardId, string path, string backupPath = null) : base(path, backupPath)
        {
            CardId = cardId;
        }

        protected override void HandleAssetCached(string path)
        {
            CardFaceSpriteHolder holder = (CardFaceSpriteHolder)ResourceCache.GetCachedResource(path);
            Sprite =  holder.GetSprite(CardId);
        }

        public void AddAssetToCardShell(CardView cardShell)
        {
            cardShell.SetInHandSpriteAsset(Sprite);
        }
    }
}
