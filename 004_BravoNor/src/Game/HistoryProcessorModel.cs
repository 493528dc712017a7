/*
 * Holds the state that HistoryProcessor shares with whoever pauses or resumes it: the read
 * position, the list of records already executed, and a run flag. Resume dispatches the resumed
 * signal only when the flag goes from paused to running.
 */
using BravoNor.Engine;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
namespace BravoNor.Game 
{
    public class HistoryProcessorModel
    {
        public int CurrentPositionInHistory;
        public int CurrentTurnInHistory;
        readonly Signal ModelResumedSignal = new Signal();

        public List<Record> ProcessedRecords = new List<Record>();
        private bool CanRun = true;

        public void RegisterResumedSignal(Action action)
        {
            ModelResumedSignal.AddListener(action);
        }

        public bool IsRecordProcessed(Record record)
        {
            // List.Contains makes a linear scan using the record's equality, so the check costs
            // more as the history grows.
            return ProcessedRecords.Contains(record);
        }

        public void MarkRecordAsProcessed(Record record)
        {
            ProcessedRecords.Add(record);
        }

        public void Pause()
        {
            CanRun = false;
        }

        public void Resume()
        {
            // A Resume call while already running returns early, so the listener runs once per
            // Pause/Resume pair rather than once per call.
            if (CanRun) {
                return;
            }

            CanRun = true;
            NotifyResume();
        }

        private void NotifyResume()
        {
            ModelResumedSignal.Dispatch();
        }

        public bool CanProcess()
        {
            return CanRun;
        }

    }
}
