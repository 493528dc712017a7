/*
 * Fronts one crafting transaction at a time. StartCraftTransaction copies the card's prices, the
 * owned quantity and the spark balance into a new CraftTransaction. The query and TryBuy or
 * TrySell methods delegate to it, returning defaults and mostly logging when none exists.
 * CommitCurrentTransaction dispatches the transaction's result through CraftCardSignal and blocks
 * further commits until the completion callback runs. A successful completion discards the
 * transaction, so the next craft needs a new start.
 */
using System;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.Engine.Data;
using BravoNor.Utilities;

namespace BravoNor.Crafting
{
    public class CraftBroker
    {
        [Inject]
        public PlayerInventoryHolder PlayerInventory { private get; set; }
        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }
        [Inject]
        public CraftCardSignal CraftCardSignal { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        [Inject]
        public FeatureTogglesInterface Toggles { private get; set; }

        /// <summary>
        /// Current transaction; null before the first start and after a successful commit.
        /// </summary>
        private CraftTransaction Crafter;

        /// <summary>
        /// Set once a non-zero commit is attempted; cleared by the completion callback,
        /// ResetCurrentTransaction or a new start.
        /// </summary>
        private bool DidCommitCraft = false;

        public CraftBroker()
        {

        }

        public void StartCraftTransaction(int cardId)
        {
            var cardData = CardDataProvider.GetCardData(cardId);
            var playerInventory = PlayerInventory.GetLocalPlayerInventory();
            // TryGetValue leaves quantity at 0 when the card is not owned.
            playerInventory.Cards.TryGetValue(cardId, out var quantity);
            // A new start replaces an uncommitted transaction; this is only logged.
            if (Crafter != null && Crafter.NeedsCommit())
            {
                ChannelLogger.LogWarning("CRAFTING", "Starting a new transaction while one is already in progress!");
            }
            ChannelLogger.LogDebug("CRAFTING", $"Starting new transaction. Player owns {quantity} of card {cardId}");
            Crafter = new CraftTransaction(cardId, quantity, playerInventory.Sparks, cardData.CraftingBuy, cardData.CraftingSell);
            // Clears the commit guard even if an earlier request is still waiting for its
            // callback.
            DidCommitCraft = false;
        }

        public bool IsNetSell()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return false;
            }
            return Crafter.IsNetSell();
        }

        public bool IsNetBuy()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return false;
            }
            return Crafter.IsNetBuy();
        }
        public int PostTransactionQuantityOwned()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return 0;
            }
            return Crafter.PostTransactionQuantityOwned();
        }

        public bool IsCraftable()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return false;
            }
            return Crafter.IsCraftable();
        }

        public int GetSparkBalance()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                // -1 tells callers there is no transaction, as distinct from a zero balance.
                return -1;
            }
            return Crafter.GetSparkBalance();
        }

        public int GetBuyPrice()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return 0;
            }
            return Crafter.GetBuyPrice();
        }

        public bool CanBuy()
        {
            if (Crafter == null)
            {
                // CanBuy and CanSell return false without logging.
                return false;
            }
            return Crafter.CanBuy();
        }

        public void TryBuy()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return;
            }
            Crafter.TryBuy();
        }

        public int GetSellPrice()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return 0;
            }
            return Crafter.GetSellPrice();
        }

        public bool CanSell()
        {
            if (Crafter == null)
            {
                return false;
            }
            return Crafter.CanSell();
        }

        public void TrySell()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return;
            }
            Crafter.TrySell();
        }

        public bool NeedsCommit()
        {
            if (Crafter == null)
            {
                return false;
            }
            return Crafter.NeedsCommit();
        }

        public void ResetCurrentTransaction()
        {
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return;
            }

            Crafter.Reset();
            // Reset also clears the commit guard, allowing another commit.
            DidCommitCraft = false;
        }

        public void CommitCurrentTransaction(Action<bool> onCompletionArgIsSuccess)
        {
            if (DidCommitCraft)
            {
                ChannelLogger.LogDebug("CRAFTING", "CommitCurrentTransaction called while a transaction is already in flight!");
                return;
            }
            if (Crafter == null)
            {
                ChannelLogger.LogDebug("CRAFTING", "CraftBroker acccessed with no in flight transaction");
                return;
            }

            CraftCardDto results = Crafter.GetResults();
            // An amount of 0 means no net change: nothing is sent, the guard stays clear and the
            // callback is never invoked.
            if (results.amount != 0)
            {
                // With the toggle off, nothing is dispatched and the callback is not invoked. The
                // guard below is still set, so later commits return early until a start or reset.
                if (!Toggles.IsEnabled("EnableCrafting"))
                {
                    ChannelLogger.LogVerbose("CRAFTING", "Trying to commit a transaction while the Crafting toggle is disabled!");
                }
                else
                {
                    CraftCardSignal.Dispatch(new CraftCardRequest
                    {
                        Dto = results,

                        OnCompletionArgIsSuccess = (success) =>
                        {
                            // On failure the transaction is kept, so the same result can be
                            // committed again.
                            DidCommitCraft = false;
                            if (success)
                            {
                                Crafter = null;
                            }

                            if (onCompletionArgIsSuccess != null)
                            {
                                onCompletionArgIsSuccess.Invoke(success);
                            }
                        }
                    });
                }

                // Set after Dispatch returns, for both the dispatched and the toggle-off paths.
                DidCommitCraft = true;
            }
        }
    }
}
