/*
 * A ScriptableObject asset holding colors used for cards. It has one frame background per card
 * color, plus attack, health and sun-cost text colors in normal, buffed and debuffed variants,
 * with an extra health color for below-maximum health. Every color is white until set on the
 * asset. GetVisualColorForCardColor maps a CardColor to its frame background.
 */
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	public class ScriptableObjectColorScheme : ScriptableObject
    {
		[Header("Card frame backgrounds")]
        public Color Colorless = Color.white;
        public Color Kabloom = Color.white;
        public Color MegaGro = Color.white;
        public Color Guardian = Color.white;
        public Color Smarty = Color.white;
        public Color Solar = Color.white;
        public Color Brainy = Color.white;
        public Color Hearty = Color.white;
        public Color Sneaky = Color.white;
        public Color Hungry = Color.white;
        public Color Madcap = Color.white;
		
		[Header("Card text colors")]
        public Color AttackColor = Color.white;
		public Color AttackColorBuffed = Color.white;
		public Color AttackColorDebuffed = Color.white;
        public Color HealthColor = Color.white;
		public Color HealthColorBuffed = Color.white;
		public Color HealthColorDebuffed = Color.white;
		public Color HealthColorLessThanMax = Color.white;
        public Color SunCostColor = Color.white;
		public Color SunCostColorBuffed = Color.white;
		public Color SunCostColorDebuffed = Color.white;


		public Color GetVisualColorForCardColor(CardColor cardColor)
		{
			// Ten card colors have their own case, and each returns the field of the same name.
			switch (cardColor)
			{
				case CardColor.Kabloom:
					return this.Kabloom;
				case CardColor.MegaGro:
					return this.MegaGro;
				case CardColor.Guardian:
					return this.Guardian;
				case CardColor.Smarty:
					return this.Smarty;
				case CardColor.Solar:
					return this.Solar;
				case CardColor.Brainy:
					return this.Brainy;
				case CardColor.Hearty:
					return this.Hearty;
				case CardColor.Sneaky:
					return this.Sneaky;
				case CardColor.Hungry:
					return this.Hungry;
				case CardColor.Madcap:
					return this.Madcap;
			}
			// Reached for any CardColor value not matched above.
			return this.Colorless;
		}
	}
}
