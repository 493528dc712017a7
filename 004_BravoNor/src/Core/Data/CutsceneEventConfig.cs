namespace BravoNor.Core.Data
{
    /// <summary>
    /// A cutscene prefab played on a turn, with telemetry events at its start and end.
    /// </summary>
    public class CutsceneEventConfig : GameEventConfig
    {
        public string AssetPath;
        public int TurnNumber;
        public float Delay;
        public int StartTelemetryEvent;
        public int EndTelemetryEvent;
    }
}
