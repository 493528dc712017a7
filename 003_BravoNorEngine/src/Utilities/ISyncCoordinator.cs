/*
 * Callers request a sync level per data type, call SyncData, and add or remove completion
 * callbacks.
 */
using System;

namespace BravoNor.Engine.Utilities
{
	public interface ISyncCoordinator
	{
		SyncDataType[] AllSyncDataTypes { get; }

		void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired syncLevel);

		void SyncData();

		void AddSyncCompleteAction(Action callback);

		void RemoveSyncCompleteAction(Action callback);
	}
}
