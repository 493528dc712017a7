/*
 * Runs a batch of download operations, with a limit on how many run at once. Operations are queued
 * before StartDownloads, which only sets a flag; the owner then calls Update each frame. Each
 * Update moves finished or failed operations out of the active list and records their results. It
 * ends the batch on any failure, and otherwise starts pending operations in queue order. It raises
 * Finished once nothing is active.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadQueue : IDownloadQueue
	{
		/// <summary>
		/// If this is zero or less, no operation ever starts, and the first Update finishes the
		/// batch with zero active operations.
		/// </summary>
		private readonly int MaximumSimultaneousDownloads;
		private readonly List<IDownloadOperation> PendingDownloadOperations;
		private readonly List<IDownloadOperation> ActiveDownloadOperations;
		private readonly List<IDownloadOperation> FailedDownloadOperations;
		private readonly List<DownloadResult> DownloadResults;
		
		public event EventHandler<DownloadsFinishedEventArgs> Finished = (a, b) => {};

		public DownloadQueue(int maximumSimultaneousDownloads)
		{
			PendingDownloadOperations = new List<IDownloadOperation>();
			ActiveDownloadOperations = new List<IDownloadOperation>();
			FailedDownloadOperations = new List<IDownloadOperation>();
			DownloadResults = new List<DownloadResult>();
			
			MaximumSimultaneousDownloads = maximumSimultaneousDownloads;
		}
		
		public int SuccessfulDownloadsCount { get; private set; }
		public int FailedDownloadsCount { get; private set; }

		public void AddDownloadOperation(IDownloadOperation downloadOperation)
		{
			if (IsStarted)
			{
				throw new InvalidOperationException("You cannot add a download operation to a download queue which has already been started.");
			}
			
			PendingDownloadOperations.Add(downloadOperation);
		}
		
		public bool IsStarted { get; private set; }
		public bool IsFinished { get; private set; }
		
		/// <summary>
		/// No operation starts here; the first ones start on the next Update.
		/// </summary>
		public void StartDownloads()
		{
			if (IsStarted)
			{
				throw new InvalidOperationException("You cannot start a download queue that's already been started.");
			}
				
			IsStarted = true;
		}

		public void Update()
		{
			if (IsStarted == false)
				return;
			
			// Clearing runs before refilling, so slots freed this frame are reused in the same
			// Update.
			ClearCompletedDownloadOperations();

			// We need to terminate the download process right away if we have failures
			// otherwise download code will a) think it has downloaded everything and 
			// fire the complete event and b) it might immediately go get assets that are
			// still there because we never actually unloaded the previous bundles.
			if ( FailedDownloadOperations.Count > 0 )
			{
				EndDownloadProcess();
				return;
			}

			AddPendingDownloadOperations();

			// After refilling, an empty active list means nothing is left pending, or no slot is
			// allowed.
			if ( ActiveDownloadOperations.Count == 0 )
			{
				EndDownloadProcess();
			}
		}

		private void EndDownloadProcess()
		{
			IsFinished = true;

			// On an early stop, pending operations that never started have no result and are not
			// counted.
			var stats = new DownloadStatistics(DownloadResults);
			Finished(this, new DownloadsFinishedEventArgs(stats));
		}
		
		/// <summary>
		/// Looks only at running operations and compares URLs with ordinal string equality; queued
		/// ones are not found.
		/// </summary>
		[PublicAPI]
		public bool ContainsActiveDownload(string uri)
		{
			foreach (var activeDownload in ActiveDownloadOperations)
			{
				if (activeDownload.Url == uri)
				{
					return true;
				}
			}
			
			return false;
		}

		private void ClearCompletedDownloadOperations()
		{
			// Removals are collected first, because removing from a List while a foreach walks it
			// throws InvalidOperationException.
			List<IDownloadOperation> activeOperationsToClear = new List<IDownloadOperation>();
			
			foreach (var operation in ActiveDownloadOperations)
			{
				if (operation.IsDone)
				{
					++SuccessfulDownloadsCount;
					activeOperationsToClear.Add(operation);
					DownloadResults.Add(new DownloadResult(operation.Url, true));
				}

				if (operation.IsError)
				{
					++FailedDownloadsCount;
					FailedDownloadOperations.Add(operation);
					activeOperationsToClear.Add(operation);
					DownloadResults.Add(new DownloadResult(operation.Url, false, operation.ErrorMessage));
				}
			}

			foreach (var op in activeOperationsToClear)
			{
				ActiveDownloadOperations.Remove(op);
			}
		}

		private void AddPendingDownloadOperations()
		{
			var activeCount = ActiveDownloadOperations.Count;
			// With a limit of 3 and 1 active, count is 2, so up to two operations are taken from
			// the front of the queue.
			var count = MaximumSimultaneousDownloads - activeCount;

			for (var i = 0; i < count; i++)
			{
				if (PendingDownloadOperations.Count == 0)
				{
					return;
				}
				
				var op = PendingDownloadOperations[0];
				PendingDownloadOperations.RemoveAt(0);
				ActiveDownloadOperations.Add(op);
				op.Start();
			}
		}
	}
}
