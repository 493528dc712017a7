/*
 * Wraps a screenshot reply under ResponseMessage, the shape that is converted to a JSON
 * dictionary.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationScreenshotResponseContainer
	{
        public AutomationScreenshotResponse ResponseMessage;

        public AutomationScreenshotResponseContainer(AutomationScreenshotResponse responseMessage)
        {
            ResponseMessage = responseMessage;
        }
    }
}
