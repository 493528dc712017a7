/*
 * Whether a single-card reward screen is for a loss or a win.
 */
namespace BravoNor.GameOver
{
    public enum SingleCardRewardScreenType
    {
        Loss,
        Win,
    }
}
