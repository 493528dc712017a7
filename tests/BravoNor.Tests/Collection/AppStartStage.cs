namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// How far a RunningApp runs the app's start before its test goes on.
    /// </summary>
    public enum AppStartStage
    {
        /// <summary>The Application scene loaded and a frame run.</summary>
        SceneLoaded,
        /// <summary>The start waits at the age gate, the player's data loaded.</summary>
        AgeGateShown,
        /// <summary>The age gate answered as the player answers it, the start run to HideInitScreen.</summary>
        InitScreenHidden,
        /// <summary>The SkipTutorials cheat marks the first-time flow done and the restarted app shows the landing screen.</summary>
        LandingScreenShown
    }
}
