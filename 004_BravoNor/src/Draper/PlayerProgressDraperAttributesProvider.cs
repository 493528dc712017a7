/*
 * Builds Draper attributes from player progress, each as a string. They give how many plant and
 * zombie progression nodes have at least one PvE win, the player's hero id, and the total PvE win
 * count. Node lists come lazily from every progression name the ProgressionUtility reports for
 * each faction.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Progression;

namespace BravoNor.Draper
{
	public class PlayerProgressDraperAttributesProvider : DraperAttributesProviderInterface
	{
		const string FTUE_PROGRESSION_NAME = "FTUE";

		[Inject] public ProgressionUtility ProgressionUtility { private get; set; }
		[Inject] public PvEProgressTracker PvEProgressTracker { private get; set; }
		[Inject] public GameConfigUtils GameConfigUtils { private get; set; }

		public virtual Dictionary<string, string> GetAttributes()
		{
			var attributes = new Dictionary<string, string>();

			// The four fixed keys differ, so Add never meets a duplicate here.
			attributes.Add("HighPlantNode", GetCountOfPlantNodesCompleted().ToString());
			attributes.Add("HighZombieNode", GetCountOfZombieNodesCompleted().ToString());
			attributes.Add("LastHero", GetLastUsedHeroId());
			attributes.Add("TotPvEWins", ProgressionUtility.GetPvEWonGameCount().ToString());
			return attributes;
		}

		private int GetCountOfPlantNodesCompleted()
		{
			return GetCountOfNodesCompleted(GetAllPlantProgressionNodes());
		}

		private int GetCountOfZombieNodesCompleted()
		{
			return GetCountOfNodesCompleted(GetAllZombieProgressionNodes());
		}

		/// <summary>
		/// Example: three nodes with 0, 2 and 1 wins count as 2; an empty node list gives 0.
		/// </summary>
		private int GetCountOfNodesCompleted(IEnumerable<ProgressionNode> nodes)
		{
			int count = 0;
			foreach (ProgressionNode node in nodes)
			{
				if (HasWonNode(node.ProgressionId, node.NodeIndex))
				{
					count++;
				}
			}
			return count;
		}

		private bool HasWonNode(int progressionId, int nodeIndex)
		{
			return PvEProgressTracker.GetWins(progressionId, nodeIndex) > 0;
		}

		private IEnumerable<ProgressionNode> GetAllPlantProgressionNodes()
		{
			return GetAllProgressionNodes(ProgressionUtility.GetPlantProgressionNames());
		}

		private IEnumerable<ProgressionNode> GetAllZombieProgressionNodes()
		{
			return GetAllProgressionNodes(ProgressionUtility.GetZombieProgressionNames());
		}

		/// <summary>
		/// Iterator: progression node lists are fetched only as the caller enumerates, one
		/// progression name at a time.
		/// </summary>
		private IEnumerable<ProgressionNode> GetAllProgressionNodes(IEnumerable<string> progressionNames)
		{
			foreach (var progressionName in progressionNames)
			{
				List<ProgressionNode> progressionNodes =
					ProgressionUtility.GetProgressionNodesForProgressionName(progressionName);
				foreach (var node in progressionNodes)
				{
					yield return node;
				}
			}
		}

		private string GetLastUsedHeroId()
		{
			// A null hero id is sent as the literal text "<null>" rather than left out.
			return GameConfigUtils.GetPlayerHeroId() ?? "<null>";
		}
	}
}
