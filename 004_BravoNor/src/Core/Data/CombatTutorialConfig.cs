namespace BravoNor.Core.Data
{
    /// <summary>
    /// The combat tutorial shown on a turn.
    /// </summary>
    public class CombatTutorialConfig : GameEventConfig
    {
        public int TurnNumber;
    }
}
