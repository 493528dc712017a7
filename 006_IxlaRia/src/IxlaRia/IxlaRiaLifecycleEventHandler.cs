namespace IxlaRia
{
	/// <summary>
	/// Turns the app's pause, resume and quit into the OnApplication* signals.
	/// </summary>
	public class IxlaRiaLifecycleEventHandler
	{
		[Inject]
		public OnApplicationPausedSignal OnApplicationPausedSignal { get; set; }

		[Inject]
		public OnApplicationResumedSignal OnApplicationResumedSignal { get; set; }

		[Inject]
		public OnApplicationQuitSignal OnApplicationQuitSignal { get; set; }

		public void OnApplicationPause(bool paused)
		{
			if (paused)
			{
				OnApplicationPausedSignal.Dispatch();
			}
			else
			{
				OnApplicationResumedSignal.Dispatch();
			}
		}

		public void OnApplicationQuit()
		{
			OnApplicationQuitSignal.Dispatch();
		}
	}
}
