/*
 * Times how long the player spends on each funnel step and reports step completion as Copernicus
 * events. A stopwatch snapshot starts a timing span, and focus loss adds that span to the
 * persisted TimeSpentSoFarOnCurrentEvent. Completion adds the persisted total to the live span,
 * dispatches the event, records the step, zeroes the total and starts a new span. Steps are
 * compared by their enum integer values, so a step is reported only when its value is above the
 * last one recorded.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Utilities;

namespace BravoNor.Progression
{
    public class FunnelProgressTracker
    {
        [Inject] public Stopwatch Stopwatch { private get; set; }
        [Inject] public SendCopernicusFunnelEventSignal SendCopernicusFunnelEventSignal { private get; set; }
        [Inject] public FunnelProgressPersister FunnelProgressPersister { private get; set; }
        [Inject] public IdentityProvider IdentityProvider { private get; set; }

        /// <summary>
        /// This only takes a stopwatch snapshot; no persisted data is read here.
        /// </summary>
        public void LoadProgressFromPlayerData()
        {
            Stopwatch.SnapshotTime();
        }

        public void ResetProgress()
        {
            // Overwrites the stored record with a newly constructed one and restarts timing.
            var funnelPersistence = new FunnelPersistence();
            Stopwatch.SnapshotTime();
            FunnelProgressPersister.Write(funnelPersistence);
        }

        private bool HasFunnelData()
        {
            // This is true unless LoadOrCreate returns null.
            FunnelPersistence funnelPersistence = FunnelProgressPersister.LoadOrCreate();
            return funnelPersistence != null;
        }

        public void HandleFocusGained()
        {
            Stopwatch.SnapshotTime();
        }

        public void HandleFocusLost()
        {
            // Nothing is stored without an identity, since the persister is identity based.
            if (!IdentityProvider.HasIdentity())
            {
                return;
            }

            if (!HasFunnelData())
            {
                return;
            }

            FunnelPersistence funnelPersistence = FunnelProgressPersister.LoadOrCreate();

            // The elapsed value times 1000, truncated by the int cast, is added to the stored
            // total; for example 2.3456 adds 2345. No snapshot is taken here, so HandleFocusGained
            // must snapshot before the next read or this span is counted again.
            funnelPersistence.TimeSpentSoFarOnCurrentEvent += (int) (Stopwatch.GetElapsedTime() * 1000);

            FunnelProgressPersister.Write(funnelPersistence);
        }

        public virtual void CompleteEvent(CopernicusFunnelEventsVersionThree funnelEvent, bool actionTaken, int eventSubtype)
        {
            if (!HasFunnelData())
            {
                return;
            }

            FunnelPersistence funnelPersistence = FunnelProgressPersister.LoadOrCreate();

            // For example, if the last recorded step is 5, steps 5 and 3 are ignored and step 6
            // proceeds. A jump from 2 to 7 is also reported.
            if ((int) funnelEvent <= funnelPersistence.LastCompletedFunnelEvent)
            {
                return;
            }

            // The total is read before the record is zeroed below, so the sent time covers the
            // stored part and the live part.
            int totalTimeSpentInMilli = GetMillisecondsSpentSoFarOnCurrentEvent();

            SendCopernicusEvent(funnelEvent, totalTimeSpentInMilli, actionTaken, eventSubtype);

            // After this write, only steps above this one can complete, and timing for the next
            // step starts from zero.
            funnelPersistence.LastCompletedFunnelEvent = (int) funnelEvent;
            funnelPersistence.TimeSpentSoFarOnCurrentEvent = 0;
            funnelPersistence.FunnelVersion = 3;

            FunnelProgressPersister.Write(funnelPersistence);

            // The new snapshot starts the next step's span; without it, time already reported
            // would be counted again.
            Stopwatch.SnapshotTime();
        }

        /// <summary>
        /// These overloads fill in false for actionTaken and 0 for eventSubtype where those are
        /// left out.
        /// </summary>
        public virtual void CompleteEvent(CopernicusFunnelEventsVersionThree funnelEvent)
        {
            CompleteEvent(funnelEvent, false, 0);
        }

        public virtual void CompleteEvent(CopernicusFunnelEventsVersionThree funnelEvent, bool actionTaken)
        {
            CompleteEvent(funnelEvent, actionTaken, 0);
        }

        public virtual void CompleteEvent(CopernicusFunnelEventsVersionThree funnelEvent, int eventSubtype)
        {
            CompleteEvent(funnelEvent, false, eventSubtype);
        }

        public virtual int GetMillisecondsSpentSoFarOnCurrentEvent()
        {
            FunnelPersistence funnelPersistence = FunnelProgressPersister.LoadOrCreate();
            // For example, a stored 4000 plus an elapsed 1.5 gives 5500.
            return (int) (Stopwatch.GetElapsedTime() * 1000) + funnelPersistence.TimeSpentSoFarOnCurrentEvent;
        }

        public virtual void ResetTimeSpentSoFarOnCurrentEvent()
        {
            // This zeroes only the stored part; the stopwatch is not re-snapshotted, so the live
            // span still counts.
            FunnelPersistence funnelPersistence = FunnelProgressPersister.LoadOrCreate();
            funnelPersistence.TimeSpentSoFarOnCurrentEvent = 0;
            FunnelProgressPersister.Write(funnelPersistence);
        }

        private void SendCopernicusEvent(CopernicusFunnelEventsVersionThree funnelEvent, int totalTime,
            bool actionTaken, int eventSubtype)
        {
            var copernicusFunnelEvent = new CopernicusFunnelEvent
            {
                FunnelEvent = funnelEvent,
                TimeToComplete = totalTime,
                ActionTaken = actionTaken,
                EventSubtype = eventSubtype
            };
            SendCopernicusFunnelEventSignal.Dispatch(copernicusFunnelEvent);
        }
    }
}
