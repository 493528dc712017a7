namespace BravoNor.AutomationServer
{
    /// <summary>
    /// A request read from an automation client.
    /// </summary>
    public interface AutomationRequest
    {
        AutomationRequestType GetRequestType();
    }
}
