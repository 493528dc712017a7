/*
 * Exposes the Facebook social connector to managed code by forwarding each call to a native
 * function in the NimbleCInterface library. The class holds no fields, so any instance reaches the
 * same native functions.
 */
using AOT;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NimbleBridge_FacebookConnectorService : NimbleBridge_SocialConnectorBase
{
	private NimbleBridge_FacebookConnectorService()
	{
	}

	/// <summary>
	/// The constructor is private, so this factory is the way to get an instance, and each call
	/// builds a new one.
	/// </summary>
	public static NimbleBridge_FacebookConnectorService GetComponent()
	{
		return new NimbleBridge_FacebookConnectorService();
	}

	public void Connect(string fbToken)
	{
		// Both source arguments are passed to native as null.
		Connect(fbToken, null, null);
	}
	public void Connect(string fbToken, string registrationSource, string authenticationSource)
	{
		NimbleBridge_FacebookConnect(fbToken, registrationSource, authenticationSource);
	}
	public void Disconnect()
	{
		NimbleBridge_FacebookDisconnect();
	}
	public NimbleBridge_SocialConnectorBase.State GetState()
	{
		// The native int maps onto State by position, so 0 gives CONNECTED and 1 gives
		// DISCONNECTED.
		return (NimbleBridge_SocialConnectorBase.State)NimbleBridge_FacebookGetState();
	}
	public Dictionary<string, string> GetParameters()
	{
		IntPtr parametersPtr = NimbleBridge_FacebookGetParameters();
		return MarshalUtility.ConvertPtrToDictionary(parametersPtr);
	}

	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_FacebookConnect")]
	static extern void NimbleBridge_FacebookConnect(string fbToken, string registrationSource, string authenticationSource);
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_FacebookDisconnect")]
	static extern void NimbleBridge_FacebookDisconnect();
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_FacebookGetState")]
	static extern int NimbleBridge_FacebookGetState();
	[DllImport("NimbleCInterface", EntryPoint="NimbleBridge_FacebookGetParameters")]
	static extern IntPtr NimbleBridge_FacebookGetParameters();
}
