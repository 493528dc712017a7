namespace BravoNor.AutomationServer
{
    /// <summary>
    /// The ways the pack-opening statistics request opens packs.
    /// </summary>
    public enum AutomationPackOpeningCommandType
    {
        OneOfEachCard,
        FourOfEachCard,
        FifthOfOneCard,
        FourOfAllR1Cards,
        FourOfAllR2Cards,
        FourOfAllR3Cards,
        FourOfAllR4Cards,
        RarityRatesR1,
        RarityRatesR2,
        RarityRatesR3,
        RarityRatesR4,
        AllHeroes
    }
}
