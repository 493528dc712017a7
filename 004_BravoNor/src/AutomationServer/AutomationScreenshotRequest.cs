/*
 * Screenshot request filled by the parser: TakeScreenshot chooses between capturing a new image
 * and fetching stored image number ScreenshotNum, and Screenshot holds captured bytes.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationScreenshotRequest : AutomationRequest
	{
        public AutomationScreenshotRequest()
        {
        }

        public AutomationRequestType Type { get; set; }

        public bool TakeScreenshot { get; set; }

        public int ScreenshotNum { get; set; }

        public byte[] Screenshot { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
