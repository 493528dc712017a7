/*
 * Turns an entity id into a readable label. It looks up the entity and tests its type in a fixed
 * order: card, player, discard pile, hand, lane. It formats with the matching template and falls
 * back to the bare number. Cards get a localized name through the text generator and localization
 * mapper. Players get their faction.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using BravoNor.Game;

namespace BravoNor.Utilities
{
	public class UnityEntityStringFormatter : EntityStringFormatter
	{
		public const string CARD_FORMAT = "{0}({1})";
		public const string PLAYER_FORMAT = "{0}({1} Player)";
		public const string LANE_FORMAT = "{0}(Lane {1})";
		public const string DISCARD_PILE_FORMAT = "{0}(Discard Pile)";
		public const string HAND_FORMAT = "{0}(Hand)";

		[Inject]
		public CardTextGenerator TextGen { private get; set; }

		[Inject]
		public LocalizationMapper Mapper { private get; set; }

		[Inject]
		public EntityModel Model { private get; set; }

		public string Convert(int intValue)
		{
			var entity = Model.GetEntityById(intValue);

			// When the lookup returns null, the id is printed as the bare number. Example: an
			// unknown 42 gives "42".
			if(EntityExists(entity))
			{
				return intValue.ToString();
			}

			// The first type that matches wins, so an entity carrying several of these components
			// is labeled by the earliest check.
			if(EntityUtils.IsType<Card>(entity))
			{
				return ConvertCard(intValue, entity);
			}

			if(EntityUtils.IsType<Player>(entity))
			{
				return ConvertPlayer(intValue, entity);
			}

			if(EntityUtils.IsType<DiscardPile>(entity))
			{
				return ConvertDiscardPile(entity);
			}

			if(EntityUtils.IsType<Hand>(entity))
			{
				return ConvertHand(entity);
			}

			if(EntityUtils.IsType<Lane>(entity))
			{
				return ConvertLane(entity);
			}
			
			return intValue.ToString();
		}

		private static string ConvertLane(Entity entity)
		{
			var lane = entity.GetComponent<Lane>();
			// Example: lane entity 7 with combat order index 2 gives "7(Lane 2)".
			return string.Format(LANE_FORMAT, entity.Id, lane.CombatOrderIndex);
		}

		private static string ConvertHand(Entity entity)
		{
			return string.Format(HAND_FORMAT, entity.Id);
		}

		private static string ConvertDiscardPile(Entity entity)
		{
			return string.Format(DISCARD_PILE_FORMAT, entity.Id);
		}

		private string ConvertPlayer(int intValue, Entity entity)
		{
			var faction = FactionUtils.GetFactionType(Model, intValue);
			// The faction value is formatted into the template. Example: entity 3 with faction F
			// gives "3(F Player)".
			return string.Format(PLAYER_FORMAT, entity.Id, faction);
		}

		private string ConvertCard(int intValue, Entity entity)
		{
			var fullTextId = TextGen.GetName(intValue);
			var localizedName = Mapper.TranslateString(fullTextId);
			return string.Format(CARD_FORMAT, entity.Id, localizedName);
		}

		/// <summary>
		/// Returns true only when the entity is null. Convert uses this to return before any type
		/// check.
		/// </summary>
		private static bool EntityExists(Entity entity)
		{
			return null == entity;
		}
	}
}
