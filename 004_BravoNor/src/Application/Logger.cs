namespace BravoNor.Application
{
    /// <summary>
    /// The sink the channel logger writes its formatted lines to.
    /// </summary>
    public interface Logger
    {
        void Log(object message);

        void LogError(object message);

        void LogWarning(object message);
    }
}
