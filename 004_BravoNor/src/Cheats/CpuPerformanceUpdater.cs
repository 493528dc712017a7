using UnityEngine;

namespace BravoNor.Cheats
{
	/// <summary>
	/// Shows a CPU figure built from the processor time of every process the runtime can list,
	/// refreshed at most once a second.
	/// </summary>
	public class CpuPerformanceUpdater : PerformanceUpdater
	{
		private const int NB_DECIMAL = 1;
		private const double UPDATE_INTERVAL_IN_SECONDS = 1.0;

		private readonly CheatsPerformanceMetricsView View;

		private string CpuUsage;

		private System.DateTime CpuLastUpdate = System.DateTime.Now;
		private readonly System.Collections.Generic.Dictionary<int, ProcessInfo> ProcessInfoDictionary = new System.Collections.Generic.Dictionary<int, ProcessInfo>();

		public CpuPerformanceUpdater(CheatsPerformanceMetricsView view)
		{
			View = view;
		}

		public void UpdateData()
		{
			var now = System.DateTime.Now;
			var totalSeconds = now.Subtract(CpuLastUpdate).TotalSeconds;
			if (totalSeconds > UPDATE_INTERVAL_IN_SECONDS)
			{
				CpuLastUpdate = now;
				UpdateCpuUsage();
			}
		}

		public void UpdateView()
		{
			View.TotalCpuUsageText.text = CpuUsage;
		}

		private void UpdateCpuUsage()
		{
			System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
			double totalCpuUsage = 0.0;
			foreach (System.Diagnostics.Process currentProcess in processList)
			{
				try
				{
					// Keyed by process id, so a new process that reuses a finished process's id
					// inherits its stored times.
					ProcessInfo processInfo = GetProcessInfoById(currentProcess.Id);
					if (processInfo == null)
					{
						// The first sighting of a process adds its whole lifetime processor time,
						// so the first reading after start is much larger than later ones.
						processInfo = new ProcessInfo(currentProcess.Id, currentProcess.TotalProcessorTime.TotalMilliseconds);
						ProcessInfoDictionary.Add(currentProcess.Id, processInfo);
						totalCpuUsage += processInfo.CpuUsage;
					}
					else
					{
						// CurrentProcess.TotalProcessorTime is not the actual processor time but the processor time since the process was launched. 
						// It subtract the old one with the old value to get the cpu usage value for the interval
						totalCpuUsage += (currentProcess.TotalProcessorTime.TotalMilliseconds - processInfo.CpuUsage);
						processInfo.OldCpuUsage = processInfo.CpuUsage;
						processInfo.CpuUsage = currentProcess.TotalProcessorTime.TotalMilliseconds;
					}
				}
				catch (System.Exception)
				{
					// When reading a process throws, its lifetime time is added instead; if that
					// read throws again the process is skipped.
					try
					{
						totalCpuUsage += currentProcess.TotalProcessorTime.TotalMilliseconds;
					}
					catch (System.Exception)
					{
					}
				}
			}

			// Millisecond totals are divided by 100, so 250 ms of work over a one-second interval
			// shows as 2.5.
			double amountOfTimeInThisIntervalThatWasspentWorking = totalCpuUsage / 100.0;

			// Readings above 1000 or below zero are hidden by leaving the text empty rather than
			// showing a misleading number.
			if(amountOfTimeInThisIntervalThatWasspentWorking > 1000 || amountOfTimeInThisIntervalThatWasspentWorking < 0)
			{
				// Value is way too big, probably platform not supported. Let's not show it.
				CpuUsage = string.Empty;
			}
			else
			{
				CpuUsage = amountOfTimeInThisIntervalThatWasspentWorking.ToString("f" + Mathf.Clamp(NB_DECIMAL, 0, 10));
			}
		}

		private ProcessInfo GetProcessInfoById( int id)
		{
			return ProcessInfoDictionary.ContainsKey(id) ? ProcessInfoDictionary[id] : null;
		}
	}
}
