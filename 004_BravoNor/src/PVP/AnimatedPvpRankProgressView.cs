/*
 * Animates one star gain, streak star gain or star loss per call, calling back when it finishes,
 * so several stars need several calls.
 */
namespace BravoNor.PVP
{
    public interface AnimatedPvpRankProgressView
    {
        void AnimateSingleStarGain(System.Action singleStarGainComplete);
        void AnimateSingleStreakStarGain(System.Action singleStreakStarGainComplete);
        void AnimateSingleStarLoss(System.Action singleStarLossComplete);
    }
}
