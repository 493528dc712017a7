/*
 * Declares generating and reading a session id, plus reading a launch type string.
 */
namespace BravoNor.Common
{
    public interface SessionInfoProvider
    {
        void GenerateNewSessionID();
        string GetSessionID();
        string GetLaunchType();
    }
}
