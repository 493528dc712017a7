/*
 * Starts coroutines through the injected routine runner and keeps each one under a string key.
 * Starting again with the same key stops the earlier one first, and StopCoroutine(key) can stop
 * one by name. The dictionary holds at most one enumerator per key.
 */
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
	public class UnityCachingRoutineRunner : CachingRoutineRunner
	{
		private readonly Dictionary<string, IEnumerator> CachedIenumerators;

		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public UnityCachingRoutineRunner() : base()
		{
			CachedIenumerators = new Dictionary<string, IEnumerator>();
		}

		private void StartCoroutine(IEnumerator method)
		{
			RoutineRunner.StartCoroutine(method);
		}

		private void StopCoroutine(IEnumerator method)
		{
			RoutineRunner.StopCoroutine(method);
		}

		public void StartCoroutine(string key, IEnumerator method)
		{
			if(CachedIenumerators.ContainsKey(key))
			{
				// Stopping first also removes the key, so the Add below does not throw on a
				// repeated key.
				StopCoroutine(key);
			}

			CachedIenumerators.Add(key, method);
			StartCoroutine(method);
		}

		/// <summary>
		/// Any exception thrown while stopping is caught and logged at debug level on the
		/// DECK_EDITOR channel. Remove on a missing key simply does nothing.
		/// </summary>
		public void StopCoroutine(string key)
		{
			try
			{
				IEnumerator coro; 
				CachedIenumerators.TryGetValue(key, out coro);
				CachedIenumerators.Remove(key);
				StopCoroutine(coro);
			}
			catch (Exception)
			{
				Logger.LogDebug("DECK_EDITOR", () => string.Format("Tried to stop a non existant coroutine: {0}", key));
			}			
		}
	}
}
