/*
 * Turns quest event data into a QuestEventConfig, taking no arguments.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Data;

namespace BravoNor.Quests
{
	public interface QuestEventData
	{
		QuestEventConfig ToQuestEventConfig();
	}
}
