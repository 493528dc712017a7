using System.Collections;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using UnityEngine;

namespace LanroNix.Utilities
{
	/// <summary>
	/// The LanroNix clients' HTTP: one shared client whose answers come back through coroutines of
	/// a hidden object, so on the main thread.
	/// </summary>
	public class UnityHttp : MonoBehaviour, IRoutineRunner
	{
		private static IHttp instance;

		public static IHttp GetInstance(ILog log)
		{
			if (instance == null)
			{
				GameObject holder = new GameObject("UnityHttp");
				DontDestroyOnLoad(holder);
				instance = new RealHttp(holder.AddComponent<UnityHttp>());
				log.Debug("UnityHttp: created the shared HTTP client");
			}
			return instance;
		}

		void IRoutineRunner.StartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		void IRoutineRunner.StopCoroutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}
	}
}
