/*
 * A do-nothing QuestProvider. Every void member does nothing, and every query gives the empty
 * answer: no quest is active, the active list is a new empty list, rewards and displayed counts
 * are 0, and all flags and checks return false. Code built on QuestProvider therefore runs without
 * quest data. For example, PlayCardsQuestEventRecordProcessor.IsRelevant stops at its IsActive
 * check, and the active-quest loops in ProgressFeatureUnlockQuestsCommand and
 * ProcessHistoryForQuestsCommand do nothing.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Identity;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;

namespace BravoNor.Quests {
    public class NullQuestProvider : QuestProvider {
        public void LoadAvailableQuestsAndSync(SyncRequest syncRequest) {

        }

        public bool IsDeprecatedQuest(ClientQuestData questData) {
            return false;
        }

        public void RefreshQuest(string questId) {

        }

        public bool IsActive(string questId) {
            return false;
        }

        public List<string> GetActiveQuests() {
            // A new list is created on every call, so a caller that changes it affects no other
            // caller.
            return new List<string>();
        }

        public int GetQuestReward(string questId) {
            return 0;
        }

        public bool IsRefreshing {
            get { return false; }
        }

        public bool IsRequesting {
            get {
                return false;
            }
        }

        public bool RecentError {
            get { return false; }
        }

        public bool CanRefresh(string questId) {
            return false;
        }

        public void RedeemQuest(string questId) {

        }

        public void TurnInPendingQuests() {

        }

        public void DebugCheatQueueFeatureUnlockQuest(string questId) {

        }

        public void CheckForServerUpdate() {

        }

        public int GetDisplayedQuestsCount() {
            return 0;
        }

        public void OnAwardedQuestsReceived(AwardedQuests quests) {

        }

        public void DebugCheatAssignQuest(string questId) {

        }

        public void DebugCheatSetNextAvailableMinutes(int minutesTillNext, Action<ServerErrorResponseDto> onErrorResponse) {

        }

        public void DebugCheatEnableRefresh() {

        }
    }
}
