/*
 * Fetches quests for a player. GetQuests copies the caller's parameters into a state table and
 * wraps it with fixed game, platform, quest type, locale and result-limit fields. It then posts
 * the result as JSON to the player's quest URL. On a 200 reply the decoded "quests" array becomes
 * a queue of Quest objects for the callback. Other statuses are only logged, and the callback is
 * not invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BravoNor.Multiplayer.Networking;
using LanroNix.Utilities;
using UnityEngine;

public class QuestClient
{
	private IHttp mHttp;

	private static readonly int MAX_RESULTS = 3;

	private string gameName;
	private string platform;
	private string locale;
	private string questType = "quests";

	private GATSClient gats;

	private string questServiceEndpoint;

	public QuestClient(string Product, string Platform, string Language, IHttp httpClient, string QuestServiceEndpoint)
	{
		gameName = Product;
		platform = Platform;
		locale = Language;
		mHttp = httpClient;
		ILog mLog = new UnityLog();
		questServiceEndpoint = QuestServiceEndpoint;
	}

	public void GetQuests( string playerUrn, Dictionary<string, string> Parameters, Action<Queue<Quest>> QuestResponseCallback )
	{
		Hashtable gameVariables = new Hashtable();
		// Parameters must not be null, since the foreach would throw.
		foreach (KeyValuePair<string, string> pair in Parameters)
		{
			gameVariables.Add(pair.Key, pair.Value);
		}
		Hashtable requestBody = GetFormattedRequest(gameVariables);
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";

		mHttp.Post(GetQuestUrl(playerUrn), JSON.JsonEncode(requestBody), (status, responseBody) => {
			if (status == 200)
			{
				Queue<Quest> quests = new Queue<Quest>();
				var obj = JSON.JsonDecode(responseBody) as Hashtable;
				// A body that does not decode to a table still sends an empty queue to the
				// callback.
				if (obj != null)
				{
					ArrayList quest_definitions = obj["quests"] as ArrayList;
					// Expects a "quests" array whose elements are all tables.
					foreach (Hashtable questDefinition in quest_definitions)
					{
						quests.Enqueue(Quest.fromJson(questDefinition));
					}
				}
				QuestResponseCallback(quests);
			}
			else
			{
				Debug.LogError(status + ": Failed getting quests: " + responseBody);
			}
		}, headers);
	}

	private string GetQuestUrl(string playerUrn)
	{
		// The endpoint is joined as is, so it needs a trailing slash; "svc/" with "p1" gives
		// "svc/player/p1/quests".
		string questUrl = questServiceEndpoint + "player/" + playerUrn + "/quests";
		return questUrl;
	}

	private Hashtable GetFormattedRequest(Hashtable gameVariables)
	{
		Hashtable hash1 = new Hashtable();
		hash1["maxResults"] = MAX_RESULTS;
		hash1["gameName"] = gameName;
		hash1["platform"] = platform;
		hash1["questType"] = questType;
		hash1["locale"] = locale;
		hash1["state"] = gameVariables;
		return hash1;
	}
}
