namespace BravoNor.AutomationServer
{
    /// <summary>
    /// The cheats an automation Cheat request can run.
    /// </summary>
    public enum AutomationCheatCommandType
    {
        /// <summary>
        /// Members take their values from their position, starting at 0, so inserting or reordering
        /// one renumbers every member after it.
        /// </summary>
        PerformanceMetrics,
        WinGame,
        LoseGame,
        ResetProfile,
        SpeedUpGame,
        ResetGameSpeed,
        EnableAutoPlay,
        DisableAutoPlay,
        EnableAlwaysShowReturnToHqButton,
        JumpToNode,
        StartContinuousScreenshots,
        StopContinuousScreenshots,
        AddCardToInventory,
        AddGems,
        AddHeroesToInventory,
        UnlockAllHeroes,
        UnlockAllSilverCards,
        AllowCashPurchases,
        UseCheatsPurchaseFlow,
        SkipTutorials,
        SetGamesCompletedAsPlants,
        SetGamesCompletedAsZombies,
        UnlockZombieHq,
        ResetGame,
        AddGemQuest,
        DeviceInfo,
        GameDebugInfo,
        GetRandomSeed
    }
}
