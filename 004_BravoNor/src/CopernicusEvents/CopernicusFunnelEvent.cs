namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Data for one Funnel metric: the step reached, the time it took and whether the player acted.
    /// </summary>
    public class CopernicusFunnelEvent
    {
        public CopernicusFunnelEventsVersionThree FunnelEvent;
        public int TimeToComplete;
        public bool ActionTaken;
        public int EventSubtype;
    }
}
