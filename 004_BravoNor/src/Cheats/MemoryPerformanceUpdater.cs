/*
 * Collects memory and garbage-collection statistics for the performance cheat view. UpdateData, at
 * most once every two seconds, forces a full collection and then samples resident memory, profiler
 * and GC allocation totals and Mono heap sizes; the collection count since construction is
 * refreshed on every call. UpdateView writes the latest cached values as raw numbers.
 */
using UnityEngine;
using System;

namespace BravoNor.Cheats
{
	public class MemoryPerformanceUpdater : PerformanceUpdater
	{
		private readonly CheatsPerformanceMetricsView View;
		private readonly CheatPerformanceMemory PerformanceMemory;

		private const double MEMORY_UPDATE_INTERVAL_IN_SECONDS = 2.0;
		/// <summary>
		/// Sum of collections across all generations at construction, subtracted later so the
		/// displayed count starts at zero.
		/// </summary>
		private readonly int InitialGcCount;

		private int CurrentGcCount;

		private uint ProfilerTotalAllocatedMemory;
		private long GcTotalAllocatedMemory;
		private long ResidentMemoryUsage;
		private uint HeapSize;
		private uint UsedHeapSize;

		private DateTime LastUpdate = DateTime.Now;

		public MemoryPerformanceUpdater(CheatsPerformanceMetricsView view)
		{
			View = view;
			PerformanceMemory = new CheatPerformanceMemeoryFactory().GetCheatPerformanceMemory();
			InitialGcCount = GetGarbageCollectionCount();
		}

		public void UpdateData()
		{
			var now = DateTime.Now;
			var totalSeconds = now.Subtract(LastUpdate).TotalSeconds;
			if (totalSeconds > MEMORY_UPDATE_INTERVAL_IN_SECONDS)
			{
				LastUpdate = now;

				// Collecting first makes the GC total below reflect only live objects; this forced
				// collection itself also raises the displayed collection count.
				GC.Collect();
				ResidentMemoryUsage = PerformanceMemory.GetResidentMemoryUsage();
				ProfilerTotalAllocatedMemory = Profiler.GetTotalAllocatedMemory();
				GcTotalAllocatedMemory = GC.GetTotalMemory(false);
				HeapSize = Profiler.GetMonoHeapSize();
				UsedHeapSize = Profiler.GetMonoUsedSize();
	        }
			CurrentGcCount = GetGarbageCollectionCount() - InitialGcCount;
		}

		public void UpdateView()
		{
			View.ProfilerTotalAllocatedMemoryText.text = ProfilerTotalAllocatedMemory.ToString();
			View.GcTotalAllocatedMemoryText.text = GcTotalAllocatedMemory.ToString();
			View.GcCollectionCountText.text = CurrentGcCount.ToString();
			View.TotalResidentSizeText.text = ResidentMemoryUsage.ToString();

			View.UpdateText(View.UsedHeapSize, UsedHeapSize.ToString());
			View.UpdateText(View.HeapSize, HeapSize.ToString());
		}

		private int GetGarbageCollectionCount()
		{
			var count = 0;
			for (var collectionGeneration = 0; collectionGeneration <= System.GC.MaxGeneration; collectionGeneration++)
			{
				count += GC.CollectionCount(collectionGeneration);
			}
			return count;
		}
	}
}
