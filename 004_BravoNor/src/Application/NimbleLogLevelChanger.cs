using NimbleBridge_Log_Level = NimbleBridge_Log.NimbleBridge_Log_Level;

namespace BravoNor.Application
{
    /// <summary>
    /// Reads and sets the platform SDK's log threshold.
    /// </summary>
    public interface NimbleLogLevelChanger
    {
        NimbleBridge_Log_Level GetCurrentNimbleLevel();

        void SetNimbleLogLevel(NimbleBridge_Log_Level level);
    }
}
