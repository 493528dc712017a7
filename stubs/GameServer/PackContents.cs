// Stand-in server: the contents of the packs it grants, drawn as the client draws them (PackFactory over the shipped
// pack data, 004_BravoNor/Resources/DataAssets/Store/PackData.json) against the player's stored inventory, which
// the drawn cards join; a card's copy limit comes from the shipped card list (a silver card 4 copies, a silver
// power 1, other sets no limit).
using System;
using System.Collections.Generic;
using System.IO;
using BravoNor.Application;
using BravoNor.Engine.Data;
using Newtonsoft.Json.Linq;
using ValidationAndParsing;

namespace GameServer
{
    public class PackContents : ICardDataProvider
    {
        public const string PACKS_PATH = "004_BravoNor/Resources/DataAssets/Store/PackData.json";

        readonly PackDataCollection Packs = new PackCollectionFactoryImpl().CreatePackDataCollection(File.ReadAllText(ShippedFiles.Find(PACKS_PATH, "--packs")));
        readonly Dictionary<string, JObject> Cards = new Dictionary<string, JObject>();
        readonly IPackFactory Factory = new PackFactory();
        readonly Random Random = new Random();

        public PackContents(JArray cards)
        {
            foreach (JObject card in cards)
            {
                Cards[(string)card["Id"]] = card;
            }
        }

        /// <summary>
        /// A pack of the shipped pack data, its cards added to the inventory.
        /// </summary>
        public UnopenedBoosterPack Draw(string packId, PlayerInventory inventory)
        {
            var definition = Packs.Lookup(packId);
            if (definition == null)
            {
                throw new InvalidDataException("no pack " + packId + " in " + PACKS_PATH);
            }
            return Factory.BuildPack(this, Random, definition, inventory);
        }

        public int GetMaxForCard(string cardId)
        {
            JObject card;
            if (!Cards.TryGetValue(cardId, out card) || (string)card["Set"] != "Silver")
            {
                return int.MaxValue;
            }
            return ((bool?)card["IsPower"] ?? false) ? 1 : 4;
        }

        public bool IsPveAwardable(string cardId)
        {
            JObject card;
            return Cards.TryGetValue(cardId, out card) && (string)card["Set"] == "Silver";
        }
    }
}
