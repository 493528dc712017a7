/*
 * Talks to the inventory server through web requests and hands results back through callbacks.
 * MarkPacksOpened sends a post request carrying auth and version headers and reports success or
 * failure as a bool. The private OnSuccess and OnFailure helpers turn a server inventory DTO, or
 * an error, into a (bool, PlayerInventory) callback, translating the DTO first.
 */
using System;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Data;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Utilities;


namespace BravoNor.Inventory
{
    public class RemotePlayerInventoryService : PlayerInventoryService
    {
        [Inject] public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject] public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject] public ServerEnvironment ServerEnvironment { private get; set; }
        [Inject] public PlayerInventoryDtoTranslator PlayerInventoryDtoTranslater { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        private const string SYNC_PATH = "v1/inventory/sync";
        private const string MARK_PACKS_OPENED_PATH = "v1/inventory/clearUnviewedPacks";


        public void MarkPacksOpened(Action<bool> onCompletion)
        {
            ChannelLogger.LogDebug("INV", "[RemotePlayerInventoryService] MarkPacksOpened");
            // The path is appended by plain string concatenation, so the base persistence URL must
            // supply any separating slash.
            WebRequest req = WebRequestFactory.CreateStringPostRequest(
                ServerEnvironment.GetBasePersistenceUrl() + MARK_PACKS_OPENED_PATH,
                delegate () {
                    ChannelLogger.LogDebug("INV", "[RemotePlayerInventoryService] MarkPacksOpened succeeded");
                    // onCompletion is invoked without a null check on both outcomes, so callers
                    // must pass one.
                    onCompletion.Invoke(true);
                },
                delegate (ServerErrorResponseDto serverError) {
                    ChannelLogger.LogDebug("INV", "[RemotePlayerInventoryService] MarkPacksOpened failed: " + serverError);
                    onCompletion.Invoke(false);
                }
            );

            // Headers are attached before Process so they are on the request when it is sent.
            WebRequestFactory.AddAuthTokenHeaders(req);
            WebRequestFactory.AddVersionsHeaders(req);
            WebRequestProcessor.Process(req);
        }

        private void OnFailure(ServerErrorResponseDto serverErrorResponseDto, Action<bool, PlayerInventory> onCompletion)
        {
            ChannelLogger.LogDebug("INV", "[RemotePlayerInventoryService] OnFailure: \n" + serverErrorResponseDto);
            // Failure passes null in place of an inventory, so callers must check the bool before
            // using it.
            onCompletion.Invoke(false, null);
        }

        private void OnSuccess(PlayerInventoryDto playerInventoryFromServer, Action<bool, PlayerInventory> onCompletion) {
            ChannelLogger.LogDebug("INV", "[RemotePlayerInventoryService] OnSuccess");
            // The DTO is translated into the client PlayerInventory model before the callback, so
            // callers never see the wire format.
            PlayerInventory playerInventory = PlayerInventoryDtoTranslater.FromDto(playerInventoryFromServer);
            onCompletion.Invoke(true, playerInventory);
        }

    }
}
