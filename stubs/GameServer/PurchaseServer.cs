// Stand-in for the purchase fulfilment server: "POST /v1/inventory/commitCashPurchase" takes a platform receipt
// (PurchaseReceipt) and "POST /v1/inventory/commitGemsPurchase" a gem purchase (CommitGemsPurchaseRequestDto),
// and grants the SKU's items (gems; packs, drawn with their cards: PackContents) to the player's stored
// inventory (PlayerDataServer); the next inventory sync carries them to the client. SKUs come from the catalog shipped with the client
// (004_BravoNor/Resources/DataAssets/Store/Catalog.json, or --catalog FILE). The store's receipt check is
// reduced to the receipt the platform SDK's stand-in issues for a paid transaction; a transaction is granted once only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Purchasing;
using Newtonsoft.Json;
using ValidationAndParsing;

namespace GameServer
{
    public class PurchaseServer
    {
        public const string CATALOG_PATH = "004_BravoNor/Resources/DataAssets/Store/Catalog.json";

        // The platform store ids the client gives SKUs that name none (CatalogBinder binds the same prefixes).
        static readonly Dictionary<string, string> PlatformDefaultPrefixes = new Dictionary<string, string>
        {
            {"ios", "com.example.mtx."},
            {"gp", string.Empty},
            {"cheat", "cheat."}
        };

        class PurchaseHistory
        {
            public readonly Dictionary<string, int> ProductPurchaseCounts = new Dictionary<string, int>();
            public long LifetimeCashSpend;
            public long LastCashPurchase;
        }

        readonly Catalog Catalog;
        readonly PlayerDataServer PlayerData;
        readonly HashSet<string> GrantedTransactions = new HashSet<string>();
        readonly Dictionary<string, PurchaseHistory> Histories = new Dictionary<string, PurchaseHistory>();

        public PurchaseServer(string catalogFile, PlayerDataServer playerData)
        {
            Catalog = new JsonCatalogParser().Parse(File.ReadAllText(catalogFile ?? ShippedFiles.Find(CATALOG_PATH, "--catalog")), PlatformDefaultPrefixes);
            if (Catalog == null)
            {
                throw new InvalidDataException("the catalog does not parse");
            }
            PlayerData = playerData;
        }

        public void Register(HttpServer server)
        {
            server.Route("/v1/inventory/commitCashPurchase", CommitCashPurchase);
            server.Route("/v1/inventory/commitGemsPurchase", CommitGemsPurchase);
        }

        Task<Response> CommitCashPurchase(Request request)
        {
            var receipt = JsonConvert.DeserializeObject<PurchaseReceipt>(request.Body);
            var sku = Catalog.GetSkuFromPlatformIdentifier(receipt.PlatformSku);
            if (sku == null || sku.Currency != "cash")
            {
                return Done(Errors.Reply(400, Errors.INVALID_PARAMETER, "no cash sku " + receipt.PlatformSku));
            }
            if (string.IsNullOrEmpty(receipt.TransactionId) || receipt.Receipt != "standin-receipt-" + receipt.TransactionId)
            {
                return Done(Errors.Reply(400, (int)ServerErrorResponseDto.ErrorCodes.PurchasingRvsFail, "no receipt"));
            }
            return Done(PlayerData.ChangeInventory(request, inventory =>
            {
                if (!GrantedTransactions.Add(receipt.TransactionId))
                {
                    return Errors.Reply(400, (int)ServerErrorResponseDto.ErrorCodes.PurchasingAlreadyGranted, "transaction " + receipt.TransactionId + " was granted already");
                }
                Grant(sku, inventory);
                var history = History(request, sku);
                history.LifetimeCashSpend += sku.Cost;
                history.LastCashPurchase = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Success(history);
            }));
        }

        Task<Response> CommitGemsPurchase(Request request)
        {
            var dto = JsonConvert.DeserializeObject<CommitGemsPurchaseRequestDto>(request.Body);
            var sku = Catalog.GetSkuFromPlatformIdentifier(dto.Sku) ?? Catalog.GetSku(dto.Sku);
            if (sku == null || sku.Currency != "gems")
            {
                return Done(Errors.Reply(400, Errors.INVALID_PARAMETER, "no gem sku " + dto.Sku));
            }
            return Done(PlayerData.ChangeInventory(request, inventory =>
            {
                if (inventory.GetTotalGems() < sku.Cost)
                {
                    return Errors.Reply(400, (int)ServerErrorResponseDto.ErrorCodes.PurchasingInsufficientFunds, "the price is " + sku.Cost + " gems");
                }
                // Purchased gems are spent first, then earned ones.
                int fromPurchased = Math.Min(sku.Cost, inventory.GemsPurchased);
                inventory.GemsPurchased -= fromPurchased;
                inventory.GemsEarned -= sku.Cost - fromPurchased;
                Grant(sku, inventory);
                return Success(History(request, sku));
            }));
        }

        void Grant(Sku sku, PlayerInventory inventory)
        {
            foreach (var item in sku.FulfillmentItems)
            {
                switch (item.FulfillmentType)
                {
                    case "gems":
                        inventory.GemsPurchased += item.Quantity;
                        break;
                    case "pack":
                        for (int i = 0; i < item.Quantity; i++)
                        {
                            inventory.UnopenedBoosterPacks.Add(PlayerData.Packs.Draw(item.PackId, inventory));
                        }
                        break;
                    default:
                        throw new InvalidDataException("cannot grant " + item.FulfillmentType + " of sku " + sku.Id);
                }
            }
        }

        // Called under the player data lock.
        PurchaseHistory History(Request request, Sku sku)
        {
            string player = request.Headers("Authorization") ?? string.Empty;
            PurchaseHistory history;
            if (!Histories.TryGetValue(player, out history))
            {
                history = new PurchaseHistory();
                Histories[player] = history;
            }
            int count;
            history.ProductPurchaseCounts.TryGetValue(sku.ProductId, out count);
            history.ProductPurchaseCounts[sku.ProductId] = count + 1;
            return history;
        }

        static Response Success(PurchaseHistory history)
        {
            return Response.Json(200, JsonConvert.SerializeObject(new PurchaseSuccessResultDto
            {
                SuccessCode = PurchaseFulfillmentServiceResults.Success,
                ProductPurchaseCounts = new Dictionary<string, int>(history.ProductPurchaseCounts),
                LifetimeCashSpend = history.LifetimeCashSpend,
                LastCashPurchase = history.LastCashPurchase
            }));
        }

        static Task<Response> Done(Response response)
        {
            return Task.FromResult(response);
        }
    }
}
