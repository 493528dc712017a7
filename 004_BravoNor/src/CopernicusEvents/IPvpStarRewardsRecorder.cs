/*
 * Declares a parameterless Record method, so anything it records comes from the implementation's
 * own state.
 */
namespace BravoNor.CopernicusEvents
{
    public interface IPvpStarRewardsRecorder
    {
        void Record();
    }
}
