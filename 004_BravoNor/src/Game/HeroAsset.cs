/*
 * Scriptable asset describing a hero that converts itself into a HeroConfig, which also serves as
 * its JSON form. The asset's name supplies both the config guid and the localisation key for the
 * hero name.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using UnityEngine;
namespace BravoNor.Game
{
	public class HeroAsset : ScriptableObject, JsonEnabledAssetProcessor, LocalizedStringGenerator, HeroDataConverter
	{
		public FactionType Faction;
		public string HeroAssetId;
		public CardEntryGroup SuperpowerCards;
		public List<CardColor> Colors;
		public string DescriptionLocTag; 
		
		public HeroAsset() { }
		
		public HeroConfig ToHeroConfig()
		{
			var config = new HeroConfig();
			// The asset's Unity name is used as the config guid.
			config.Guid = name;
			config.Faction = Faction;
			config.AssetId = HeroAssetId;

			CardColor colors = 0;
			// Each listed colour's integer value is added, so a colour listed twice is counted
			// twice.
			foreach(CardColor color in Colors)
				colors = colors + (int)color;
			config.Colors = colors;
			
			foreach (var card in SuperpowerCards.CardEntries)
			{
				// A card entry with NumCopies 3 adds its guid three times; 0 adds nothing.
				for (int i = 0; i < card.NumCopies; i++)
				{
					config.SuperpowerCardIds.Add(card.CardGuid);
				}
			}
			
			config.DescriptionLocTag = DescriptionLocTag;
			
			return config;
		}
		
		public void GenerateStrings(LocalizedStringWriter writer)
		{
			writer.AddString(HeroTextConstants.GetNameLocKey(name), name);
		}
		
		public object ToJsonObject()
		{
			return ToHeroConfig();
		}
	}
}
