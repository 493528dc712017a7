/*
 * Scene singleton that owns a CarrotLog named IxlaRia Log and, while RepeatToNimbleLog is set,
 * mirrors every entry to the Nimble native log at the matching level. The static Log, LogWarning
 * and LogError helpers write at Verbose, Warn and Error respectively.
 */
using System;
using strange.extensions.signal.impl;
using Carrot;
using UnityEngine;

[AddComponentMenu("IxlaRia/Nimble Log Wrapper")]
public class IxlaRiaLog : SingletonMonoBehaviour<IxlaRiaLog>
{
	public CarrotLog log = new CarrotLog();
	/// <summary>
	/// Defaults to true; turning it off keeps entries only in the CarrotLog.
	/// </summary>
	public bool RepeatToNimbleLog = true;
	private void Start ()
	{
		log.Name = "IxlaRia Log";
		log.Attach();
	} 

	protected override void OnDestroy()
	{
		log.Detach();
	}

	public void Log(string message, CarrotLogVerbosity verbosity)
	{
		log.Add(message, verbosity);
		if (RepeatToNimbleLog)
		{
			NimbleBridge_Log.LOG(ConvertVerbosityToNimble(verbosity), message); 
		}
	}

	/// <summary>
	/// The static helpers do nothing when no IxlaRiaLog instance exists, so messages logged before
	/// the scene loads are lost.
	/// </summary>
	public static void Log(String message)
	{
		if (IxlaRiaLog.Exists)
		{
			IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Verbose);
		}
	}

	public static void LogWarning(String message)
	{
		if (IxlaRiaLog.Exists)
		{
			IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Warn);
		}
	}

	public static void LogError(String message)
	{
		if (IxlaRiaLog.Exists)
		{
			IxlaRiaLog.Instance.Log(message, CarrotLogVerbosity.Error);
		}
	}

	/// <summary>
	/// Maps each CarrotLog level to the Nimble level of the same name; any other value falls back
	/// to LEVEL_VERBOSE.
	/// </summary>
	private NimbleBridge_Log.NimbleBridge_Log_Level ConvertVerbosityToNimble(CarrotLogVerbosity verbosity)
	{
		switch (verbosity)
		{
		case CarrotLogVerbosity.Debug:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_DEBUG;
		
		case CarrotLogVerbosity.Error:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_ERROR;
		
		case CarrotLogVerbosity.Info:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_INFO;
		
		case CarrotLogVerbosity.Warn:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_WARN;
		
		case CarrotLogVerbosity.Verbose:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_VERBOSE;
		
		default:
			return NimbleBridge_Log.NimbleBridge_Log_Level.LEVEL_VERBOSE;
		}

	}
} 
