namespace BravoNor.Core.Services
{
    /// <summary>
    /// One rating band of the PvE difficulty: the ratings it covers, the cards the AI's decks
    /// get in that band and the rating bonus the AI counts as having.
    /// </summary>
    public class DynamicDifficultyConfig
    {
        public int MinEloRange;
        public int MaxEloRange;
        public int PlantReplacementGuid;
        public int ZombieReplacementGuid;
        public int AiEloBonus;
    }
}
