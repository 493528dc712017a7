/*
 * Holds the pack-opening stats result in a container for serialization; the handler fills
 * AveragePacksOpened, and the constructor stamps the request type name.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationGetPackOpeningStatsResponseContainer
    {
        public AutomationGetPackOpeningStatsResponse ResponseMessage;
        public AutomationGetPackOpeningStatsResponseContainer(AutomationGetPackOpeningStatsResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }

    public class AutomationGetPackOpeningStatsResponse
    {
        public string RequestType;
        public string Result;
        
        /// <summary>
        /// A pack count per iteration on average, or cards per pack for the rarity-rate commands.
        /// </summary>
        public double AveragePacksOpened;
        public string ResultMessage = string.Empty;
        
        public AutomationGetPackOpeningStatsResponse()
        {
            RequestType = AutomationRequestType.GetPackOpeningStats.ToString();
        }
    }
}
