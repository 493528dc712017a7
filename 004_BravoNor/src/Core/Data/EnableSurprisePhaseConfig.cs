namespace BravoNor.Core.Data
{
    /// <summary>
    /// Turns the zombies' surprise phase on or off during a match.
    /// </summary>
    public class EnableSurprisePhaseConfig : GameEventConfig
    {
        public bool Enabled;
    }
}
