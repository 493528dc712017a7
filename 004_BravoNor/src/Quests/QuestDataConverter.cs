/*
 * Turns quest data into the engine's QuestConfig, taking no arguments.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Data;

namespace BravoNor.Quests
{
	public interface QuestDataConverter
	{
		QuestConfig ToQuestConfig();
	}
}
