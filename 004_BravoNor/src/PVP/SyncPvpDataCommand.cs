/*
 * Fetches the player's PvP data from the multiplayer server. It sends a JSON GET request with
 * auth-token and version headers to the base multiplayer URL plus the fixed path. On success, the
 * deserialized PvpData goes to PvpDataService before SyncRequest is told the sync succeeded. On
 * failure, only the failed completion is reported. Retain keeps the command alive across the
 * asynchronous request, and each callback calls Release.
 */
using BravoNor.Decks;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Identity;
using BravoNor.Application;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;

namespace BravoNor.PVP {
	public class SyncPvpDataCommand : TimedCommand
	{
		public const string PVP_DATA_URL = "/pvp/v1/playerPvpData";

		[Inject]
		public WebRequestFactory WebRequestFactory { private get; set; }

		[Inject]
		public WebRequestProcessor WebRequestProcessor { private get; set; }

		[Inject]
		public PvpDataService PvpDataService { private get; set; }

		[Inject]
		public ServerEnvironment ServerEnvironment { private get; set; }

		[Inject]
		public SyncRequest SyncRequest { private get; set; }

		protected override void OnExecute()
		{
			// Retained before the request is built, so the command stays alive until HandleSuccess
			// or HandleFailure calls Release.
			Retain();

			// Plain concatenation with no separator: a base of X gives X/pvp/v1/playerPvpData,
			// because the path carries its own leading slash.
			var url = string.Format("{0}{1}", ServerEnvironment.GetBaseMultiplayerUrl(), PVP_DATA_URL);
			var request = WebRequestFactory.CreateSerializedJsonGetRequest<PvpData>(url, HandleSuccess, HandleFailure);
			WebRequestFactory.AddAuthTokenHeaders(request);
			WebRequestFactory.AddVersionsHeaders(request);

			WebRequestProcessor.Process(request);
		}

		void HandleFailure(ServerErrorResponseDto obj)
		{
			// On failure the data is left as is and the request is reported failed.
			SyncRequest.OnCompletion(success:false);
			Release();
		}

		void HandleSuccess(PvpData pvpData)
		{
			// The data is stored before the completion is reported, so anything reacting to the
			// successful sync sees the new data.
			PvpDataService.UpdatePvpData(pvpData);
			
			SyncRequest.OnCompletion(success:true);
			Release();
		}
	}
}
