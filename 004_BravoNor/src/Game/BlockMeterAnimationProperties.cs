/*
 * Holds serialized timing, offset and text-prefab settings for a block meter animation, and picks
 * which text prefab path to show for a signed charge amount.
 */
using UnityEngine;
using BravoNor.Engine;
using System;

namespace BravoNor.Game
{
	[Serializable]
	public class BlockMeterAnimationProperties
	{
		public BlockMeterFillDirection FillDirection = BlockMeterFillDirection.Regular;
		public float TimeToFill = 0.4f;
		public float TimeToFillForBlock = 0.01f;
		public float TimeToHoldFullMeter = 2f;
		public float TimeToDepleteFullMeter = 0.4f;
		public float DelayBetweenTextAndFill = 1f;
		public Vector3 TextLocationOffset = Vector3.zero;
		public string DrainText = "Prefabs/GameText/BlockMeterText/PlantsDrain";
		public string MiniChargeText = "Prefabs/GameText/BlockMeterText/PlantsChargeMini";
		public string ChargeText = "Prefabs/GameText/BlockMeterText/PlantsCharge";
		public string DoubleChargeText = "Prefabs/GameText/BlockMeterText/PlantsChargeDouble";
		public string MegaChargeText = "Prefabs/GameText/BlockMeterText/PlantsChargeMega";
		public float MiniChargeValueThresholdForText = 0.11f;
		public float ChargeValueThresholdForText = 0.21f;
		public float DoubleChargeValueThresholdForText = 0.41f;

		/// <summary>
		/// Checks run from the lowest threshold up, so the thresholds must stay ascending; a value
		/// within float tolerance of zero yields an empty path, and any negative value the drain
		/// text. Example: 0.15 is above 0.11 but not above 0.21, so ChargeText; 0.5 passes every
		/// threshold and gets MegaChargeText.
		/// </summary>
		public string GetPrefabFromChargeAmount(float chargeAmountPercentage)
		{
			if (Mathf.Approximately(chargeAmountPercentage, 0f))
			{
				return string.Empty;
			}
			if(chargeAmountPercentage < 0f)
			{
				return DrainText;
			}
			if(chargeAmountPercentage <= MiniChargeValueThresholdForText)
			{
				return MiniChargeText;
			}
			if(chargeAmountPercentage <= ChargeValueThresholdForText)
			{
				return ChargeText;
			}
			if(chargeAmountPercentage <= DoubleChargeValueThresholdForText)
			{
				return DoubleChargeText;
			}
			return MegaChargeText;
		}
	}
}
