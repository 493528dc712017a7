/*
 * Carries a challenge event name, the sender's game metadata and a challenge id as a serializable
 * object, converted to and from JSON with Unity's JsonUtility.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeMessage
{
	public string Event;
	public string PlayerMetadata;
	public string Id;

	public ChallengeMessage()
	{
	}

	public string Serialize()
	{
		return JsonUtility.ToJson(this);
	}

	/// <summary>
	/// Builds and serializes in one step, so callers get the JSON string ready to send.
	/// </summary>
	public static string BuildChallengeMessage(string challengeEvent, string playerMetadata, string id)
	{
		ChallengeMessage message = new ChallengeMessage();
		message.Event = challengeEvent;
		message.PlayerMetadata = playerMetadata;
		message.Id = id;
		return message.Serialize();
	}

	public static ChallengeMessage DeserializeChallengeMessage(string text)
	{
		ChallengeMessage message = JsonUtility.FromJson<ChallengeMessage>(text);
		return message;
	}

	public override string ToString()
	{
		return "ChallengeMessage : [" + Event + "] : PlayerMeta [" + PlayerMetadata + "]";
	}
}
