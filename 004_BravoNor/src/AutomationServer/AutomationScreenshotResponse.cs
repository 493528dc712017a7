/*
 * Screenshot reply body: like the generic message, plus a Screenshot string that the screenshot
 * handler fills with Base64 or a stored image.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationScreenshotResponse
	{
        public string ResquestType;
        public string Result;
        public string Screenshot;
        public string ResultMessage = string.Empty;

        public AutomationScreenshotResponse(AutomationRequestType automationRequestType)
        {
            ResquestType = automationRequestType.ToString();
        }
    }
}
