namespace BravoNor.AutomationServer
{
    /// <summary>
    /// The points of a run whose time the automation server reports.
    /// </summary>
    public enum TimingStep
    {
        AppStart,
        FirstCommand,
        GameStart,
        GameEnd
    }
}
