/*
 * Previews buying and selling copies of one card against a spark balance before anything is sent.
 * OwnedDelta is the net change from the starting count, and each TryBuy or TrySell moves it by one
 * and adjusts the balance. Prices follow the net direction: while net buying, both prices equal
 * the base buy price, so selling back a copy just bought refunds what it cost; while net selling,
 * both equal the base sell price. GetResults turns the net change into a signed card amount, and
 * Reset walks the changes back one step at a time.
 */
namespace BravoNor.Crafting
{
    public class CraftTransaction
    {
        private readonly int CardId;
        private readonly int QuantityOwned;
        private readonly int BaseBuyPrice;
        private readonly int BaseSellPrice;

        /// <summary>
        /// Positive means copies added, negative means copies removed, zero means nothing to
        /// commit.
        /// </summary>
        private int OwnedDelta;
        private int SparkBalance;
        private int BuyPrice;
        private int SellPrice;

        public CraftTransaction(int cardId, int startingQuantity, int startingSparks, int buyPrice, int sellPrice)
        {
            CardId = cardId;
            QuantityOwned = startingQuantity;
            BaseBuyPrice = buyPrice;
            BaseSellPrice = sellPrice;

            OwnedDelta = 0;
            SparkBalance = startingSparks;

            UpdateBuySellPrice();
        }

        public int PostTransactionQuantityOwned()
        {
            return QuantityOwned + OwnedDelta;
        }

        private void UpdateBuySellPrice()
        {
            // Example with base buy 40 and base sell 10: after one buy both prices are 40, after
            // one sell both are 10, and at zero they are 40 and 10.
            if (OwnedDelta > 0)
            {
                BuyPrice = BaseBuyPrice;
                SellPrice = BaseBuyPrice;
            }
            else if (OwnedDelta < 0)
            {
                BuyPrice = BaseSellPrice;
                SellPrice = BaseSellPrice;
            }
            else
            {
                BuyPrice = BaseBuyPrice;
                SellPrice = BaseSellPrice;
            }
        }

        public int GetBuyPrice()
        {
            return BuyPrice;
        }

        public bool CanBuy()
        {
            // Buying stops once four copies would be owned, unless it is undoing a sale; a price
            // of 0 marks the card as not buyable.
            return ((PostTransactionQuantityOwned() < 4) || OwnedDelta < 0)
                && (SparkBalance >= BuyPrice)
                && BuyPrice > 0;
        }

        public void TryBuy()
        {
            if (CanBuy())
            {
                OwnedDelta++;
                SparkBalance -= BuyPrice;
                UpdateBuySellPrice();
            }
        }

        public int GetSellPrice()
        {
            return SellPrice;
        }

        public bool CanSell()
        {
            // A card can be sold only while at least one copy would remain to sell and the sell
            // price is above 0.
            return PostTransactionQuantityOwned() > 0 && SellPrice > 0;
        }

        public void TrySell()
        {
            if (CanSell())
            {
                OwnedDelta--;
                SparkBalance += SellPrice;
                UpdateBuySellPrice();
            }
        }

        public int GetSparkBalance()
        {
            return SparkBalance;
        }

        public bool NeedsCommit()
        {
            return OwnedDelta != 0;
        }

        public void Reset()
        {
            // Undoing one step at a time reuses the same direction-based prices, so the spark
            // balance returns to its starting value.
            while (OwnedDelta != 0)
            {
                if (OwnedDelta > 0)
                {
                    TrySell();
                }
                else
                {
                    TryBuy();
                }
            }
        }

        public CraftCardDto GetResults()
        {
            return new CraftCardDto
            {
                cardId = CardId,
                amount = OwnedDelta
            };
        }

        public bool IsCraftable()
        {
            // A card counts as craftable when either direction has a positive price.
            return SellPrice > 0 || BuyPrice > 0;
        }

        public bool IsNetBuy()
        {
            return OwnedDelta > 0;
        }

        public bool IsNetSell()
        {
            return OwnedDelta < 0;
        }
    }


}
