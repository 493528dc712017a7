/*
 * Wraps the Game Center social connector and forwards connect, disconnect, state and parameter
 * queries to native NimbleCInterface functions. Connect takes the player id, salt, signature,
 * timestamp and public key URL as plain strings and hands them to native as they are. The class
 * holds no fields, so any instance reaches the same native functions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_GameCenterConnectorService : NimbleBridge_SocialConnectorBase
{
	private NimbleBridge_GameCenterConnectorService()
	{
	}

	/// <summary>
	/// The private constructor leaves this factory as the way to get an instance, and each call
	/// returns a new object.
	/// </summary>
	public static NimbleBridge_GameCenterConnectorService GetComponent()
	{
		return new NimbleBridge_GameCenterConnectorService();
	}

	public void Connect(string gcPid, string salt, string signature, string timestamp, string publicKeyUrl)
	{
		// This shorter overload passes both sources to native as null.
		Connect(gcPid, salt, signature, timestamp, publicKeyUrl, null, null);
	}
	public void Connect(string gcPid, string salt, string signature, string timestamp, string publicKeyUrl, string registrationSource, string authenticationSource)
	{
		NimbleBridge_GameCenterConnect(gcPid, salt, signature, timestamp, publicKeyUrl, registrationSource, authenticationSource);
	}
	public void Disconnect()
	{
		NimbleBridge_GameCenterDisconnect();
	}
	public NimbleBridge_SocialConnectorBase.State GetState()
	{
		// The int is cast straight to State, so 0 is CONNECTED and 1 is DISCONNECTED.
		return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_GameCenterGetState();
	}
	public Dictionary<string, string> GetParameters()
	{
		IntPtr parametersPtr = NimbleBridge_GameCenterGetParameters();
		// Each call reads the parameters from native again rather than caching them.
		return MarshalUtility.ConvertPtrToDictionary(parametersPtr);
	}

	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_GameCenterConnect")]
	static extern void NimbleBridge_GameCenterConnect(string gcPid, string salt, string signature, string timestamp, string publicKeyUrl, string registrationSource, string authenticationSource);
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_GameCenterDisconnect")]
	static extern void NimbleBridge_GameCenterDisconnect();
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_GameCenterGetState")]
	static extern int NimbleBridge_GameCenterGetState();
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_GameCenterGetParameters")]
	static extern IntPtr NimbleBridge_GameCenterGetParameters();
}
