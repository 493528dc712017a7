/*
 * Sends one card buy or sell to the crafting server and, on success, applies the server's spark
 * changes and the card change to the local player, then reports completion to the request.
 * OnExecute fails at once when the network status is not OK. Otherwise it retains the command,
 * records the signed card delta, picks the sell or buy endpoint from the amount's sign and posts
 * the request. HandleSuccess or HandleFailure then reports the result and releases the command.
 * The delta dictionary and the crafting event are filled in OnExecute and read in HandleSuccess,
 * so the handlers depend on that earlier step.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Inventory;
using BravoNor.CopernicusEvents;


namespace BravoNor.Crafting
{
    public class CraftCardCommand : TimedCommand
    {
        [Inject] public CraftCardRequest SellRequest { private get; set; }
        [Inject] public NimbleNetwork NimbleNetworkWrapper { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public AddCardsToLocalPlayerInventoryWithoutSettingDeltaSignal AddCardsSignal { private get; set; }
        [Inject] public WebRequestProcessor WebRequestProcessor { private get; set; }
        [Inject] public ServerEnvironment ServerEnvironment { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }
        [Inject] public WebRequestFactory WebRequestFactory { private get; set; }
        [Inject] public ProgressCraftingQuestSignal ProgressCraftingQuestSignal { private get; set; }
        [Inject] public SendCopernicusCraftingEventSignal SendCopernicusCraftingEventSignal { private get; set; }

        /// <summary>
        /// Holds the signed amount per card id, such as -2 for selling two copies, and is
        /// dispatched unchanged to the inventory on success.
        /// </summary>
        private readonly Dictionary<int, int> LocalCardDeltaToApplyOnSuccess = new Dictionary<int, int>();
        /// <summary>
        /// Created in OnExecute without spark values; SendCopernicusCraftingEvent fills those in
        /// once the server has answered.
        /// </summary>
        private CraftingEvent CopernicusCraftingEvent;

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug("INV", "[CraftCardCommand] Execute");

            if (NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
            {
                ChannelLogger.LogDebug("INV", "[CraftCardCommand] Offline");
                // Offline runs return before Retain, so no handler will call Release for this
                // path.
                SellRequest.OnCompletionArgIsSuccess(false);
                return;
            }
            // Keeps the command alive across the asynchronous web request; each handler below
            // calls Release once.
            Retain();

            var DtoToSendToServer = SellRequest.Dto;
            // Stored before the sign flip below, so a sell of -2 keeps -2 here while the server
            // receives 2.
            LocalCardDeltaToApplyOnSuccess.Add(SellRequest.Dto.cardId, DtoToSendToServer.amount);
            string url;
            // A zero amount is not negative, so it goes to the buy endpoint.
            if (DtoToSendToServer.amount < 0)
            {
                url = GenerateSellUrl();
                // The sell endpoint takes a positive count, so -3 becomes 3 before it is
                // serialized.
                DtoToSendToServer.amount *= -1;
            }
            else
            {
                url = GenerateBuyUrl();
            }
            // CardDelta is read after the flip, so it is always the count of cards and not its
            // direction.
            CopernicusCraftingEvent = new CraftingEvent
            {
                Source = CraftingSource.Card,
                Type = DtoToSendToServer.cardId.ToString(),
                CardDelta = DtoToSendToServer.amount
            };

            var wr = WebRequestFactory.CreateSerializedJsonPostRequest<CraftCardDto, CraftCardResponseDto>(
                url,
                DtoToSendToServer,
                HandleSuccess,
                HandleFailure);
            // Both header sets are added before Process so they go out with the request.
            WebRequestFactory.AddAuthTokenHeaders(wr);
            WebRequestFactory.AddVersionsHeaders(wr);

            WebRequestProcessor.Process(wr);
        }

        private string GenerateSellUrl()
        {
            return string.Format("{0}v1/craftSell", ServerEnvironment.GetBaseCraftingUrl());
        }

        private string GenerateBuyUrl()
        {
            return string.Format("{0}v1/craftBuy", ServerEnvironment.GetBaseCraftingUrl());
        }

        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            // Local inventory, sparks and quests are left unchanged on failure.
            ChannelLogger.LogDebug("INV", "[CraftCardCommand] HandleFailure: " + serverErrorResponseDto);
            SellRequest.OnCompletionArgIsSuccess(false);
            Release();
        }

        /// <summary>
        ///     Response data always trusted from server.
        /// </summary>
        private void HandleSuccess(CraftCardResponseDto craftCardResponseDtoFromServer)
        {
            ChannelLogger.LogDebug("INV", "[CraftCardCommand] HandleSuccess done");
            // Sparks are changed before the crafting event is sent, so SparkBalanceAfterEvent
            // reads the updated balance.
            PlayerInventoryHolder.GetLocalPlayerInventory().Sparks += craftCardResponseDtoFromServer.sparksGained;
            PlayerInventoryHolder.GetLocalPlayerInventory().Sparks -= craftCardResponseDtoFromServer.sparksSpent;

            SendCopernicusCraftingEvent(craftCardResponseDtoFromServer);

            // Cards go to the inventory before the request hears of success, so completion
            // listeners see the new counts.
            AddCardsSignal.Dispatch(LocalCardDeltaToApplyOnSuccess);
            SellRequest.OnCompletionArgIsSuccess(true);

            foreach (var kvp in LocalCardDeltaToApplyOnSuccess.Values)
            {
                // Positive deltas count as AddCards and all others as LiquidateCards; quests get
                // the absolute count, so -3 progresses LiquidateCards by 3.
                var craftTransactionType = kvp > 0 ? BravoNor.Core.Data.CraftTransactionType.AddCards : BravoNor.Core.Data.CraftTransactionType.LiquidateCards;
                ProgressCraftingQuestSignal.Dispatch(Math.Abs(kvp), craftTransactionType);
            }

            Release();
        }

        private void SendCopernicusCraftingEvent(CraftCardResponseDto craftCardResponseDtoFromServer)
        {
            // Net spark change, for example 0 gained and 40 spent gives -40.
            var sparkDelta = craftCardResponseDtoFromServer.sparksGained - craftCardResponseDtoFromServer.sparksSpent;
            CopernicusCraftingEvent.SparkDelta = sparkDelta;
            CopernicusCraftingEvent.SparkBalanceAfterEvent = PlayerInventoryHolder.GetLocalPlayerInventory().Sparks;
            SendCopernicusCraftingEventSignal.Dispatch(CopernicusCraftingEvent);
        }
    }
}
