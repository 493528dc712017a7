/*
 * Sends quest server requests one at a time. Active-quest fetches, server quest redemptions and
 * client-only redemptions all go into one FIFO queue, and only one is in flight until its callback
 * calls TriggerNextRequest. When a redemption finishes and the queue is empty, a player inventory
 * sync is requested. A failed server redemption is logged and retried after a wait, with at most
 * one pending retry per quest id.
 */
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Quests
{
    public class QuestWebRedeemer
    {
        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public WebRequestProcessor RequestProcessor { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }

        public const string REDEEM_QUEST_ENDPOINT = "v1/quest/{0}/complete";
        public const string GET_ACTIVE_QUESTS_ENDPOINT = "v1/getActiveQuests";

        /// <summary>
        /// Non-null while a queued item is being processed; EnqueueAndTrigger starts a new one only
        /// when this is null.
        /// </summary>
        private QuestRedemption CurrentRedemption;
        private readonly Queue<QuestRedemption> RedemptionQueue = new Queue<QuestRedemption>();
        private readonly Dictionary<string, IEnumerator> RetryCoroutines = new Dictionary<string, IEnumerator>();

        public virtual void GetActiveQuests(GetActiveQuestsData data, Action<AwardedQuests> onAwardedQuestsReceived, Action<ServerErrorResponseDto> onGetQuestsError)
        {
            string getActiveQuestsUrl = ServerEnvironment.GetBaseQuestsUrl() + GET_ACTIVE_QUESTS_ENDPOINT;
            WebRequest request = WebRequestFactory.CreateSerializedJsonPostRequest<GetActiveQuestsData, AwardedQuests>(getActiveQuestsUrl, data, 
            awardedQuests => {
                onAwardedQuestsReceived(awardedQuests);
                // Fetches pass false, so an empty queue after a fetch does not start an inventory
                // sync.
                TriggerNextRequest(syncOnEmptyQueue: false);
            }, errorResponse => {
                onGetQuestsError(errorResponse);
                TriggerNextRequest(syncOnEmptyQueue: false);
            });

            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);

            EnqueueAndTrigger(new WebQuestRedemption(RequestProcessor, request));
        }

        public virtual void RedeemQuest(string questId, Action onSuccess, Action<ServerErrorResponseDto> onError)
        {
            string questRedeemUrl = string.Format(ServerEnvironment.GetBaseQuestsUrl() + REDEEM_QUEST_ENDPOINT, questId);
            // On error, the caller's onError runs first, then a retry is scheduled, and then the
            // queue moves on.
            WebRequest request = WebRequestFactory.CreateStringPostRequest(questRedeemUrl, () => { onSuccess(); TriggerNextRequest(syncOnEmptyQueue: true); }, errorResponse => {
                onError(errorResponse);
                LogAndRetry(errorResponse, questId, onSuccess, onError);
                TriggerNextRequest(syncOnEmptyQueue: true);
            });

            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);

            EnqueueAndTrigger(new WebQuestRedemption(RequestProcessor, request));
        }

        public virtual void RedeemClientQuest(string questId, Action onSuccess)
        {
            // No request is made: Redeem runs the success action at once, and that action calls
            // TriggerNextRequest, so the next queued item starts within the same call.
            EnqueueAndTrigger(new ClientQuestRedemption(() => { onSuccess(); TriggerNextRequest(syncOnEmptyQueue: true); }));
        }

        private void EnqueueAndTrigger(QuestRedemption redemption)
        {
            RedemptionQueue.Enqueue(redemption);

            if (CurrentRedemption == null)
                TriggerNextRequest(syncOnEmptyQueue: false);
        }

        private void TriggerNextRequest(bool syncOnEmptyQueue)
        {
            if (RedemptionQueue.Count > 0) {
                // The next item starts before CurrentRedemption can return to null, so the
                // callbacks keep the chain going until the queue drains.
                CurrentRedemption = RedemptionQueue.Dequeue();
                CurrentRedemption.Redeem();
            }
            else if (syncOnEmptyQueue)
            {
                CurrentRedemption = null;
                ServerSyncCoordinator.RequestSyncLevel(SyncDataType.PlayerInventory, SyncLevelRequired.AlwaysTry);
                ServerSyncCoordinator.SyncData();
            }
            else {
                CurrentRedemption = null;
            }
        }

        public void LogAndRetry(ServerErrorResponseDto errorResponse, string questId, Action onSuccess, Action<ServerErrorResponseDto> onError)
        {
            ChannelLogger.LogError("QUESTS", "Error redeeming quest " + questId + ": " + errorResponse.ErrorCode + ": " + errorResponse.ErrorDetail);
            // Retries wait 300 seconds.
            ScheduleRetry(300f, questId, onSuccess, onError);
        }

        private void ScheduleRetry(float secsToWait, string questId, Action onSuccess, Action<ServerErrorResponseDto> onError)
        {
            // Scheduling again for the same quest id stops the earlier waiting coroutine, so only
            // the latest one runs.
            if (RetryCoroutines.ContainsKey(questId)) {
                RoutineRunner.StopCoroutine(RetryCoroutines[questId]);
            }

            RetryCoroutines.AddOrSet(questId, WaitAndRefresh(secsToWait, questId, onSuccess, onError));
            RoutineRunner.StartCoroutine(RetryCoroutines[questId]);
        }

        private IEnumerator WaitAndRefresh(float secsToWait, string questId, Action onSuccess, Action<ServerErrorResponseDto> onError)
        {
            yield return new WaitForSeconds(secsToWait);
            // The retry goes through RedeemQuest, so it builds a new request and joins the back of
            // the queue.
            RedeemQuest(questId, onSuccess, onError);
        }
    }

    /// <summary>
    /// Queue item that hands a prepared web request to the processor; the request's own callbacks
    /// then advance the queue.
    /// </summary>
    internal class WebQuestRedemption : QuestRedemption
    {
        private readonly WebRequestProcessor RequestProcessor;
        private readonly WebRequest Request;

        public WebQuestRedemption(WebRequestProcessor requestProcessor, WebRequest request)
        {
            RequestProcessor = requestProcessor;
            Request = request;
        }

        public void Redeem()
        {
            RequestProcessor.Process(Request);
        }
    }

    internal class ClientQuestRedemption : QuestRedemption
    {
        private readonly Action SuccessAction;

        public ClientQuestRedemption(Action succesAction)
        {
            SuccessAction = succesAction;
        }

        public void Redeem()
        {
            SuccessAction();
        }
    }

}
