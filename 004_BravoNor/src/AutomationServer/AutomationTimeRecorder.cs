/*
 * Records named durations and timing milestones into the shared automation data so they can be
 * reported. GetInstance picks an implementation once from a define flag. The null recorder keeps
 * every call a no-op and reports time as zero. The default recorder reads real time since startup
 * from its time provider. Its RecordTime appends a start/end/total entry to Timings, and its
 * RecordTimingStep appends the current time to TimingSteps. Callers capture GetCurrentTime as a
 * start time and pass it back later to RecordTime, so both values must come from the same
 * recorder.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.AutomationServer
{
    public class NullAutomationTimeRecorder : AutomationTimeRecorder
    {
        public void RecordTransitionTime(ScreenRequest request, float startTime)
        {
        }

        public void RecordTime(string name, float startTime)
        {
        }

        public void RecordTimingStep(TimingStep step)
        {
        }

        public float GetCurrentTime()
        {
            return 0;
        }
    }

    public class DefaultAutomationTimeRecorder : AutomationTimeRecorder
    {
        /// <summary>
        /// The recorder built here gets its data and time provider set directly instead of through
        /// injection, so it works without the injector.
        /// </summary>
        public static AutomationTimeRecorder GetInstance()
        {
            var defineReader = DefineReader.GetInstance();

            if (defineReader.IsTimeTrackingEnabled())
            {
                return new DefaultAutomationTimeRecorder()
                {
                    AutomationData = AutomationServerData.GetInstance(),
                    TimeProvider = new UnityTimeProvider()
                };
            }
            else
            {
                return new NullAutomationTimeRecorder();
            }
        }

        [Inject]
        public AutomationServerData AutomationData { private get; set; }

        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        public void RecordTransitionTime(ScreenRequest request, float startTime)
        {
            // A null request is recorded under the name "Transition_Unknown".
            var screenName = request != null ? request.Name : "Unknown";
            var name = $"Transition_{screenName}";

            RecordTime(name, startTime);
        }

        /// <summary>
        /// The total is end minus start. Example: a start of 2.5 and a current time of 4.0 record a
        /// TotalTime of 1.5.
        /// </summary>
        public virtual void RecordTime(string name, float startTime)
        {
            var endTime = GetCurrentTime();

            var timingData = new TimingData()
            {
                Name = name,
                StartTime = startTime,
                EndTime = endTime,
                TotalTime = endTime - startTime
            };

            AutomationData.Timings.Add(timingData);
        }

        /// <summary>
        /// A step has no start or end: TotalTime holds the time since startup when the step
        /// happened, named by the enum value.
        /// </summary>
        public void RecordTimingStep(TimingStep step)
        {
            var timingData = new TimingData()
            {
                Name = step.ToString(),
                TotalTime = GetCurrentTime()
            };

            AutomationData.TimingSteps.Add(timingData);
        }

        public virtual float GetCurrentTime()
        {
            return TimeProvider.GetRealTimeSinceStartup();
        }
    }
}
