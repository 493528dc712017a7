/*
 * Builds booster packs from stored pack definitions and turns a generated pack into a list of
 * reward ids. SetPackData must run before any pack is generated, because PackData stays null until
 * then. SetPackArtMapData fills a separate map from pack id to art asset name, which GetArtAsset
 * reads. Each generation call passes the result of the local inventory's Clone() to the pack
 * factory, together with the one shared Random.
 */
using System;
using System.Collections.Generic;
using ValidationAndParsing;
using strange.extensions.injector;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using MiniJSON;
using BravoNor.Inventory;

namespace BravoNor.Application
{
	public class PackDataModel
	{
		[Inject] public IPackFactory Factory { private get; set; }
		[Inject] public PackDataCollectionFactory PackCollectionFactory { private get; set; }
		[Inject] public ICardDataProvider CardDataProvider { private get; set; }
		[Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
		
		protected PackDataCollection PackData;

		protected Dictionary<string, string>  PackArtMap = new Dictionary<string, string>();

		private readonly Random packRandom = new Random();


		/// <summary>
		/// Replaces the whole collection each time it is called; GetRewards and
		/// GenerateUnopenedBoosterPacks throw until this has run once.
		/// </summary>
		public virtual void SetPackData(string packJsonData)
		{
			this.PackData = PackCollectionFactory.CreatePackDataCollection(packJsonData);
		}

		/// <summary>
		/// Keys that repeat overwrite earlier ones, and non-string values are stored as null by the
		/// "as string" cast. If the text is not a JSON object, packJson is null and the foreach
		/// throws.
		/// </summary>
		public void SetPackArtMapData(string loadedText)
		{
			Dictionary<string, object>  packJson = Json.Deserialize(loadedText) as Dictionary<string, object>;
			
			foreach (KeyValuePair<string, object> item in packJson)
			{
				PackArtMap[item.Key] = item.Value as string;
			}
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for a pack id that the art map never
		/// loaded.
		/// </summary>
		public virtual string GetArtAsset(string packId)
		{
			return PackArtMap[packId];
		}

		/// <summary>
		/// Returns an empty list for a null or empty id, an unknown pack or a pack with no
		/// contents. Convert.ToInt32 throws FormatException if a non-hero Id is not numeric.
		/// </summary>
		public virtual List<int> GetRewards(string packId)
		{
			var rewards = new List<int>();

			if (string.IsNullOrEmpty(packId))
			{
				return rewards;
			}
			
			var inv = PlayerInventoryHolder.GetLocalPlayerInventory().Clone();
			var generatedPack = GenerateUnopenedBoosterPack(packId, inv);

			if (generatedPack == null || generatedPack.Contents == null)
			{
				return rewards;
			}
			
			foreach (var contents in generatedPack.Contents)
			{
				if (contents.IsHero)
				{
					continue;
				}

				var rewardId = Convert.ToInt32(contents.Id);
				rewards.Add(rewardId);
			}

			return rewards;
		}

		private UnopenedBoosterPack GenerateUnopenedBoosterPack(string packId, PlayerInventory cloneOfPlayerInventory)
		{
			// An unknown id yields null, so the batch method can return a list that holds null
			// entries.
			var packDef = PackData.Lookup(packId);
			if (packDef == null)
			{
				return null;
			}
			// One shared Random for all packs, so each call can give different contents.
			return Factory.BuildPack(CardDataProvider, packRandom, packDef, cloneOfPlayerInventory);
		}

		public virtual List<UnopenedBoosterPack> GenerateUnopenedBoosterPacks(IList<string> packIds)
		{
			var playerInventoryClone = PlayerInventoryHolder.GetLocalPlayerInventory().Clone();
			return GenerateUnopenedBoosterPacks(packIds, playerInventoryClone);
		}

		/// <summary>
		/// The same inventory object is passed to every pack in packIds order, so any changes the
		/// factory makes carry over to later packs in the batch.
		/// </summary>
		public virtual List<UnopenedBoosterPack> GenerateUnopenedBoosterPacks(IList<string> packIds, PlayerInventory cloneOfPlayerInventory)
		{
			var generatedPacks = new List<UnopenedBoosterPack>(packIds.Count);
			for (var i = 0; i < packIds.Count; i++)
			{
				generatedPacks.Add(GenerateUnopenedBoosterPack(packIds[i], cloneOfPlayerInventory));
			}
			return generatedPacks;
		}
	}
}
