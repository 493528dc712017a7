/*
 * Measures how long the player engages with one UI behavior, identified by entry source and type,
 * and reports it through ReportUIBehaviorTelemetrySignal. Time already spent is stored so it
 * survives backgrounding or the app closing. StartTracking resets the record and sets the event.
 * Focus loss adds stopwatch time to the stored total and writes it, focus gain restarts the
 * stopwatch, and CompleteEvent reports stored plus live time. Initialize must run first: it loads
 * any earlier record, reports leftover time with a null subtype, then resets.
 */
using System;
using BravoNor.Identity;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    
    /// <summary>
    /// Intended for tracking game progress that the user would otherwise lose if they were to background Plants Vs Zombies Heroes.
    ///
    /// Tracks only one event at a time, as the designers do not expect overlap.
    /// </summary>
    public class UIBehaviorProgressTracker
    {
        /// <summary>
        /// In-memory copy of the persisted record; null until Initialize runs.
        /// </summary>
        private UIBehaviorProgressPersistence UIBehaviorPersistence;
        /// <summary>
        /// Not persisted, so it is false after every restart until StartTracking runs.
        /// </summary>
        private bool IsTracking;

        [Inject]
        public Stopwatch Stopwatch { private get; set; }

        [Inject]
        public UIBehaviorProgressPersister  UIBehaviorProgressPersister { private get; set; }

        [Inject]
        public ReportUIBehaviorTelemetrySignal ReportUIBehaviorTelemetrySignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public UIBehaviorProgressTracker()
        {
        }

        /// <summary>
        /// Meant to be run early, e.g. on entry to the game, to load data from a previous session 
        /// or create persistent storage for a new session.
        /// </summary>
        public void Initialize()
        {
            UIBehaviorPersistence = UIBehaviorProgressPersister.LoadOrCreate();

            // Saved progress from a previous session is reported before it is cleared.
            if (HasPendingDataToReport() && UIBehaviorPersistence.UIBehaviorType != (int) UIBehaviorType.InvalidType)
            {
                SendCopernicusEvent((UIBehaviorEntrySource)UIBehaviorPersistence.UIBehaviorEntrySource, (UIBehaviorType)UIBehaviorPersistence.UIBehaviorType,
                                    null , UIBehaviorPersistence.TimeSpentSoFarOnCurrentEvent);

                IsTracking = false;
            }

            ResetProgress();
        }

        private void ResetProgress()
        {
            UIBehaviorPersistence = new UIBehaviorProgressPersistence();
            // Elapsed time is measured from this snapshot.
            Stopwatch.SnapshotTime();
            UIBehaviorProgressPersister.Write(UIBehaviorPersistence);
        }

        public void HandleFocusLost()
        {
            // Before Initialize, or with no event started, nothing is added or written.
            if (!HasUIBehaviorProgressData() || !IsTracking)
            {
                return;
            }

            StoreCurrentProgress();
        }

        public void HandleFocusGained()
        {
            if (!IsTracking)
            {
                return;
            }
            // Restarting the measurement here leaves unfocused time uncounted, because focus loss
            // already banked the time before it.
            Stopwatch.SnapshotTime();
        }      

        public void HandleClosedStore()
        {
            if (IsTracking)
            {
                CompleteEvent("CloseButtonPressed", true);
            }
        }

        public void StartTracking(UIBehaviorEntrySource entrySource, UIBehaviorType type)
        {
            ResetProgress();
            UIBehaviorPersistence.UIBehaviorEntrySource = (int) entrySource;
            UIBehaviorPersistence.UIBehaviorType = (int) type;
            IsTracking = true;
        }

        public virtual void CompleteEvent(string subtype, bool resetTracker)
        {
            if (UIBehaviorPersistence != null)
            {
                // With 2000 ms banked and 1.5 seconds on the stopwatch, this reports 1500 + 2000 =
                // 3500 ms.
                var currentTimeSpentMillis = (int) (Stopwatch.GetElapsedTime() * Constants.MillisecondsPerSecond) + UIBehaviorPersistence.TimeSpentSoFarOnCurrentEvent;
                SendCopernicusEvent((UIBehaviorEntrySource) UIBehaviorPersistence.UIBehaviorEntrySource, (UIBehaviorType) UIBehaviorPersistence.UIBehaviorType,
                                    subtype, currentTimeSpentMillis);
            }
            else 
            {
                ChannelLogger.LogError("METRICS", "UIBehaviorPersistence is null, which should never happen.");
            }
                
            // When resetTracker is false, tracking continues, and a later call reports the same
            // time again plus anything new.
            if (resetTracker)
            {
                ResetProgress();
                IsTracking = false;
            }
        }

        private bool HasUIBehaviorProgressData()
        {
            return UIBehaviorPersistence != null;
        }

        private void StoreCurrentProgress()
        {
            // Adds time but does not restart the stopwatch; HandleFocusGained does that.
            UIBehaviorPersistence.TimeSpentSoFarOnCurrentEvent += (int) (Stopwatch.GetElapsedTime() * Constants.MillisecondsPerSecond);
            UIBehaviorProgressPersister.Write(UIBehaviorPersistence);
        }

        private void SendCopernicusEvent(UIBehaviorEntrySource entrySource, UIBehaviorType type, string subtype, int timeEngaged)
        {
            var copernicusUIBehaviorEvent = new CopernicusUIBehaviorEvent
            {
                EntrySource = entrySource,
                Type = type,
                Subtype = subtype,
                TimeEngaged = timeEngaged
            };

            ReportUIBehaviorTelemetrySignal.Dispatch(copernicusUIBehaviorEvent);
        }

        private bool HasPendingDataToReport()
        {
            return UIBehaviorPersistence.TimeSpentSoFarOnCurrentEvent > 0;
        }
    }

    /// <summary>
    /// Stores the record under the file name UIBehaviorProgress through the identity-based base
    /// persister.
    /// </summary>
    public class UIBehaviorProgressPersister : AbstractIdentityBasedPersister<UIBehaviorProgressPersistence>
    {
        protected override string GetFileName()
        {
            return "UIBehaviorProgress";
        }
    }

}
