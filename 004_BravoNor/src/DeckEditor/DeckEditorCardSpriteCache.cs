/*
 * Caches card-face sprite holders by card color so that any card's sprite can be looked up by card
 * id. A load request turns card ids into colors and skips colors that are already cached or
 * already queued. The remaining asset paths are then loaded either in one blocking pass or as
 * async requests. Each async completion stores its holder in the shared dictionary and lowers a
 * pending counter. When the counter reaches zero, the most recently stored callback runs once.
 * GetSprite depends on an earlier load having filled the holder for the card's color.
 */
using System;
using System.Collections.Generic;
using BravoNor.CardFaceSprites;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class DeckEditorCardSpriteCache
    {
        /// <summary>
        /// Every multicolor color is folded into this one dictionary key, so all multicolor cards
        /// share a single loaded sprite holder.
        /// </summary>
        private const CardColor CANONICAL_MULTICOLOR_COLOR = CardColor.Kabloom | CardColor.MegaGro;
        
        private readonly ResourceLoader ResourceLoader;
        private readonly CardDataProvider CardDataProvider;
        
        /// <summary>
        /// Number of async loads still pending. It is kept apart from the request list so
        /// completion can be detected even though the list is only used for cancelling.
        /// </summary>
        private int OutstandingLoadRequestCount;
        private List<ResourceLoadRequest> OutstandingLoadRequests;

        /// <summary>
        /// Callback from the latest LoadSpritesAsync call that queued loads. It is cleared just
        /// before it is invoked at completion.
        /// </summary>
        private Action OnLoadRequestsCompleted;

        /// <summary>
        /// Loaded holders keyed by canonical color. Both blocking and async loads fill it, and only
        /// ClearCache empties it.
        /// </summary>
        private readonly Dictionary<CardColor, CardFaceSpriteHolder> LoadedCardFaceSpriteHolders = new Dictionary<CardColor, CardFaceSpriteHolder>();
        
        public DeckEditorCardSpriteCache(ResourceLoader resourceLoader, CardDataProvider cardDataProvider)
        {
            ResourceLoader = resourceLoader;
            CardDataProvider = cardDataProvider;
        }

        private CardColor GetCanonicalColor(CardColor color)
        {
            return CardColorUtils.IsMulticolor(color) ? CANONICAL_MULTICOLOR_COLOR : color;
        }

        /// <summary>
        /// Returns null when nothing is cached under the color's canonical key.
        /// GetRequiredLoadsForCards uses that null to decide what still needs loading.
        /// </summary>
        private CardFaceSpriteHolder GetLoadedCardFaceSpriteHolder(CardColor color)
        {
            CardColor canonicalColor = GetCanonicalColor(color);
            return LoadedCardFaceSpriteHolders.ContainsKey(canonicalColor) ? LoadedCardFaceSpriteHolders[canonicalColor] : null;
        }

        /// <summary>
        /// If every needed color is already cached, onLoaded runs synchronously before this method
        /// returns.
        /// </summary>
        public void LoadSpritesAsync(ICollection<int> cardsToLoad, Action onLoaded)
        {
            Dictionary<CardColor, string> requiredLoads = GetRequiredLoadsForCards(cardsToLoad);
            DoLoadsAsync(requiredLoads, onLoaded);
        }

        public void LoadSpritesBlocking(ICollection<int> cardsToLoad)
        {
            Dictionary<CardColor, string> requiredLoads = GetRequiredLoadsForCards(cardsToLoad);
            DoLoadsBlocking(requiredLoads);
        }

        /// <summary>
        /// Cancels each pending request and resets the pending count to zero. Nothing happens when
        /// no async load is pending.
        /// </summary>
        public void CancelOutstandingLoads()
        {
            if (OutstandingLoadRequests != null)
            {
                for (int i = 0; i < OutstandingLoadRequests.Count; i++)
                {
                    ResourceLoadRequest loadRequest = OutstandingLoadRequests[i];
                    loadRequest.Cancel();
                }

                OutstandingLoadRequests = null;
                OutstandingLoadRequestCount = 0;
            }
        }

        public void ClearCache()
        {
            LoadedCardFaceSpriteHolders.Clear();
        }
        
        /// <summary>
        /// The card's color must already have been loaded through LoadSpritesAsync or
        /// LoadSpritesBlocking, because no load is started here.
        /// </summary>
        public Sprite GetSprite(int cardId)
        {
            CardData cardData = CardDataProvider.GetCardData(cardId);
            CardFaceSpriteHolder loadedSpriteHolder = GetLoadedCardFaceSpriteHolder(cardData.Color);
            return loadedSpriteHolder.GetSprite(cardId);
        }

        /// <summary>
        /// Maps canonical color to asset path for colors that are neither cached nor already
        /// queued. Example: two multicolor cards and one single-color card give two entries,
        /// because both multicolor cards map to CANONICAL_MULTICOLOR_COLOR. The multicolor entry
        /// uses the path computed from the first such card met.
        /// </summary>
        private Dictionary<CardColor, string> GetRequiredLoadsForCards(IEnumerable<int> cardsToLoad)
        {
            Dictionary<CardColor, string> requiredLoads = new Dictionary<CardColor, string>();

            foreach (int cardId in cardsToLoad)
            {
                CardColor cardColor = CardDataProvider.GetCardData(cardId).Color;
                CardColor canonicalColor = GetCanonicalColor(cardColor);
                
                CardFaceSpriteHolder loadedSpriteHolder = GetLoadedCardFaceSpriteHolder(cardColor);
                if (loadedSpriteHolder == null && !requiredLoads.ContainsKey(canonicalColor))
                {
                    string loadPath = CardViewConstants.GetCardSpriteHolderAssetPathForColor(cardColor);
                    requiredLoads[canonicalColor] = loadPath;
                }
            }

            return requiredLoads;
        }

        /// <summary>
        /// cardColor here is the canonical key captured when the request was issued.
        /// </summary>
        private void OnCardFaceSpriteHolderLoaded(CardColor cardColor, CardFaceSpriteHolder cardFaceSpriteHolder)
        {
            LoadedCardFaceSpriteHolders[cardColor] = cardFaceSpriteHolder;
            DecrementLoadCountAndCheckForCompletion();
        }

        /// <summary>
        /// The pending count is added to rather than replaced, so loads started while others are
        /// still pending are all waited on together.
        /// </summary>
        private void DoLoadsAsync(Dictionary<CardColor, string> requiredPaths, Action onLoaded)
        {
            if (requiredPaths.Count == 0)
            {
                onLoaded();
            }
            else
            {
                OnLoadRequestsCompleted = onLoaded;
                
                if (OutstandingLoadRequests == null)
                {
                    OutstandingLoadRequests = new List<ResourceLoadRequest>(requiredPaths.Count);
                }
                OutstandingLoadRequestCount += requiredPaths.Count;

                foreach (KeyValuePair<CardColor, string> loadPath in requiredPaths)
                {
                    // Each lambda captures the foreach variable; since C# 5 every iteration has
                    // its own copy, so each result is stored under its own key.
                    OutstandingLoadRequests.Add(ResourceLoader.LoadResourceAsync<CardFaceSpriteHolder>(loadPath.Value, 
                        arg => { OnCardFaceSpriteHolderLoaded(loadPath.Key, arg); }));
                }
            }
        }

        private void DoLoadsBlocking(Dictionary<CardColor, string> requiredPaths)
        {
            foreach (KeyValuePair<CardColor, string> requiredPath in requiredPaths)
            {
                CardFaceSpriteHolder loadedSpriteHolder = ResourceLoader.LoadResource<CardFaceSpriteHolder>(requiredPath.Value);
                LoadedCardFaceSpriteHolders[requiredPath.Key] = loadedSpriteHolder;
            }
        }
        
        /// <summary>
        /// Runs once per completed async load. At zero it drops the request list, so the next async
        /// call starts a fresh one.
        /// </summary>
        private void DecrementLoadCountAndCheckForCompletion()
        {
            OutstandingLoadRequestCount--;
            if (OutstandingLoadRequestCount == 0)
            {
                OutstandingLoadRequests = null;
                
                // Clear the complete callback before invoking in case the callback starts a new load
                Action callbackToInvoke = OnLoadRequestsCompleted;
                OnLoadRequestsCompleted = null;
                callbackToInvoke();
            }
        }
    }
}
