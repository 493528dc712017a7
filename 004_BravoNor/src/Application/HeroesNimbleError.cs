namespace BravoNor.Application
{
    /// <summary>
    /// An error answered by the platform SDK; IsNull tells that there was none.
    /// </summary>
    public interface HeroesNimbleError
    {
        bool IsNull();

        uint GetCode();

        string GetReason();

        HeroesNimbleError GetCause();

        string GetDomain();
    }
}
