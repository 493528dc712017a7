namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// One side of a foreseen lane fight: the fighter or hero, and whether it lives through it.
    /// </summary>
    public class LaneCombatantData
    {
        public int Id;
        public bool WillSurvive;
        public bool IsPlayer;
    }
}
