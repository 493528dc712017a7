/*
 * Defines data shapes for quests: a quest's fixed data, a counter per named event, a state enum,
 * and the list of a player's quest progressions. It also defines DTOs that pair each quest id with
 * a list of integer progress values.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
	[ExcludeFromCodeCoverage]
	public class QuestEventProgression
	{
		public string EventName;
		public int Progress;
	}

	[ExcludeFromCodeCoverage]
	public class ClientQuestData
	{
		public string Id;
		public string Claim;
		public int Reward;
		public bool LinearProgression;
		public System.DateTime UtcStartTime;
	}

	[ExcludeFromCodeCoverage]
	public class QuestProgression
	{
		public enum ProgressionState
		{
			New,
			InProgress,
			PendingTurnIn,
			Complete,
			Progressed
		}

		public ClientQuestData QuestData;
		public List<QuestEventProgression> EventProgressions = new List<QuestEventProgression>();
		public ProgressionState State;
		public bool RewardDisplayed;
	}

	[ExcludeFromCodeCoverage]
	public class QuestProgress
	{
		/// <summary>
		/// Readonly, so the same list instance is kept for the object's lifetime and entries are
		/// added or removed in place.
		/// </summary>
		public readonly List<QuestProgression> Progression = new List<QuestProgression>();
		public string BatchIdentifier;
	}

	[ExcludeFromCodeCoverage]
	public class IndividualQuestProgressDto
	{
		public string QuestId;
		public List<int> Progress = new List<int>();
	}

	[ExcludeFromCodeCoverage]
	public class QuestProgressDto
	{
		public List<IndividualQuestProgressDto> QuestProgress = new List<IndividualQuestProgressDto>();
	}
}
