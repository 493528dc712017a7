/*
 * Where the game-over flow goes when it finishes; None is the default.
 */
namespace BravoNor.GameOver
{
    public enum GameOverFlowFinalAction
    {
        None,
        NextBattle,
        ReturnToHq,
        PlayAgain,
        StartNewPvpGame,
        ShowDeckBuilderFtue,
    }
}
