/*
 * Manages the player's quests: loading and syncing the available quests, refreshing, redeeming and
 * turning in, and accepting quests awarded from elsewhere. Three read-only flags expose whether a
 * refresh or a request is underway and whether an error happened recently. Queries answer by quest
 * id whether a quest is active, what it rewards and whether it can be refreshed. Debug cheat
 * members force quest assignment, timing and refresh.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;
using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Quests
{
    public interface QuestProvider
    {
        bool IsRefreshing
        {
            get;
        }

        bool IsRequesting
        {
            get;
        }

        bool RecentError
        {
            get;
        }

        void LoadAvailableQuestsAndSync(SyncRequest syncRequest);

        bool IsDeprecatedQuest(ClientQuestData questData);

        void RefreshQuest(string questId);

        bool IsActive(string questId);

        List<string> GetActiveQuests();

        int GetDisplayedQuestsCount();

        int GetQuestReward(string questId);

        bool CanRefresh(string questId);

        void RedeemQuest(string questId);
        
        void TurnInPendingQuests();
        
        void DebugCheatQueueFeatureUnlockQuest(string questId);

        void OnAwardedQuestsReceived(AwardedQuests quests);

        void DebugCheatAssignQuest(string questId);

        /// <summary>
        /// A server error comes back through onErrorAction; no success callback is taken.
        /// </summary>
        void DebugCheatSetNextAvailableMinutes(int minutesTillNext, Action<ServerErrorResponseDto> onErrorAction);

        void DebugCheatEnableRefresh();
    }
}
