using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    /// <summary>
    /// A countdown in milliseconds. Stop raises OnStopped; running out raises OnComplete with its
    /// parameters.
    /// </summary>
    public interface TurnTimer
    {
        Signal OnStopped { get; }

        /// <summary>
        /// The parameters tell whether the timer was for the local player and whether it was for
        /// mulligans.
        /// </summary>
        Signal<TurnTimerParameters> OnComplete { get; }

        /// <summary>
        /// The length in milliseconds, the same unit as GetTimeRemaining.
        /// </summary>
        long Duration { get; set; }

        /// <summary>
        /// Set once the timer is queued for removal.
        /// </summary>
        bool IsMarkedForDestruction { get; }

        /// <summary>
        /// Start or restart the timer.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop the timer, without doing any callbacks.
        /// </summary>
        void Stop();

        /// <summary>
        /// Pauses a timer so it won't dispatch until resumed. If the timer is already expired, it has no effect.
        /// </summary>
        void Pause();

        /// <summary>
        /// Resumes a timer if it is paused. If the timer is already expired, it has no effect.
        /// </summary>
        void Resume();

        /// <summary>
        /// Get the number of milliseconds left on the timer
        /// </summary>
        long GetTimeRemaining();

        /// <summary>
        /// Returns the total length in milliseconds
        /// </summary>
        /// <returns>time in milliseconds</returns>
        long GetDuration();

        bool GetIsPaused();

        /// <summary>
        /// Removes the timer. It is separate from Stop.
        /// </summary>
        void Delete();

        /// <summary>
        /// Identifies the timer among several running ones.
        /// </summary>
        int GetId();
    }

    public struct TurnTimerParameters
    {
        public bool IsForLocalPlayer;
        public bool IsForMulligans;
    };
}
