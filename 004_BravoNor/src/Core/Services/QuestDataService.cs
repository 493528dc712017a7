using System;
using BravoNor.Core.Data;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// The shipped quest definitions and the time the server next offers new quests.
    /// </summary>
    public interface QuestDataService
    {
        bool Exists(string questId);

        QuestConfig GetQuest(string questId);

        TimeSpan NextQuestTime();

        /// <summary>
        /// In unix milliseconds.
        /// </summary>
        void SetRefreshTime(long nextAvailable);
    }
}
