using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Receives the engine's pause and quit messages on the context's object and hands them to the
	/// lifecycle handler.
	/// </summary>
	public class IxlaRiaAppEventListener : MonoBehaviour
	{
		public IxlaRiaLifecycleEventHandler Handler;

		void OnApplicationPause(bool paused)
		{
			if (Handler != null)
			{
				Handler.OnApplicationPause(paused);
			}
		}

		void OnApplicationQuit()
		{
			if (Handler != null)
			{
				Handler.OnApplicationQuit();
			}
		}
	}
}
