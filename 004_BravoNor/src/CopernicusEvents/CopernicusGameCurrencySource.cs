/*
 * Lists sources of game currency with explicit values 0 to 9. PvE, casual PvP and ranked PvP each
 * get a win and loss pair.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusGameCurrencySource
    {
        PvEWin = 0,
        PvELoss = 1,
        PvPCasualWin = 2,
        PvPCasualLoss = 3,
        PvPRankedWin = 4,
        PvPRankedLoss = 5,
        WonGame = 6,
        Purchase = 7,
        OpenedPack = 8,
        QuestComplete = 9
    }
}
