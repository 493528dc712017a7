/*
 * Inspector component that turns its turn number, lane index, lane type and prefab path into a
 * CreateLaneConfig. The nodeId argument is ignored and no localized strings are written.
 */
using UnityEngine;
using BravoNor.Utilities;
using BravoNor.Core.Data;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
	[AddComponentMenu("Game Event - Create Lane")]
	public class CreateLaneEventComponent : GameEventDataComponent
	{
		public int TurnNumber;
		/// <summary>
		/// The inspector slider is limited to the range 0 to 4.
		/// </summary>
		[Range(0, 4)]
		public int LaneIndex;
		public LaneType Type = LaneType.Grass;
		public string PrefabPath = "Prefabs/Boards/Lawn/LaneRollout3";

		public override GameEventConfig ToGameEventConfig(string nodeId)
		{
			return new CreateLaneConfig()
			{
				LaneIndex = LaneIndex,
				LaneType = Type,
				TurnNumber = TurnNumber,
				AssetId = PrefabPath
			};
		}

		public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
		{
		}
	}
}
