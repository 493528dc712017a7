/*
 * Holds shared timing data. GetInstance returns a lazily created instance that keeps a duration
 * value and two lists of named start, end and total times.
 */
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
	[System.Serializable]
	public class TimingData
	{
		public string Name;
		public float StartTime;
		public float EndTime;
		public float TotalTime;
	}

	public class AutomationServerData
	{
		private static AutomationServerData Instance;

		public AutomationServerData()
		{
		}

		public static AutomationServerData GetInstance()
		{
			// Created on the first call; later calls return the same object.
			return Instance ?? (Instance = new AutomationServerData());
		}

		public float CopyStreamingAudioFromAssetBundleDuration;

		public readonly List<TimingData> Timings = new List<TimingData>();
		public readonly List<TimingData> TimingSteps = new List<TimingData>();
	}
}
