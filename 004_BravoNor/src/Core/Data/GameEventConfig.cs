namespace BravoNor.Core.Data
{
    /// <summary>
    /// Base of the scripted in-match events of a node: when the event fires and how its view is
    /// dismissed.
    /// </summary>
    public abstract class GameEventConfig
    {
        public GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
        public GameEventDismissConfig DismissConfig = new GameEventDismissConfig();

        public GameEventTriggerConfig GetTriggerConfig()
        {
            return TriggerConfig;
        }

        public GameEventDismissConfig GetDismissConfig()
        {
            return DismissConfig;
        }
    }
}
