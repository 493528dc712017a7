namespace BravoNor.Core.Services
{
    /// <summary>
    /// Runs the play of a computer player over several frames.
    /// </summary>
    public interface PlayerBehaviorRunner
    {
        void StartPlay(int playerId);

        /// <summary>
        /// Advances the play; true once it is finished.
        /// </summary>
        bool UpdatePlay();
    }
}
