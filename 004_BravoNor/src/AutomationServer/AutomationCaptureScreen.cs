using System.Collections;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.AutomationServer
{
    using Utilities;
    
    /// <summary>
    /// Controls the saving of the screen capture
    /// </summary>
    public class AutomationCaptureScreen : MonoBehaviour
    {
        /// <summary>
        /// Take a screenshot
        /// </summary>
        public void TakeScreenshot(AutomationScreenshotRequest request, AutomationServerController controller)
        {
            // Capture runs as a coroutine because the frame must finish rendering before pixels
            // can be read.
            StartCoroutine(CaptureScreen(request, controller));
        }

        /// <summary>
        /// The coroutine which captures the screen
        /// </summary>
        /// <returns></returns>
        private IEnumerator CaptureScreen(AutomationScreenshotRequest request, AutomationServerController controller)
        {
            // wait until the end of frame before we take the screenshot
            yield return new WaitForEndOfFrame();
            
            // create a texture that represents the screen image
            Texture2D screenshotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            // ReadPixels copies from the current render target and is only valid after
            // WaitForEndOfFrame, which is why the yield comes first.
            screenshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenshotTexture.Apply();
            
            // encode the screen image into png format
            byte[] screenshot = screenshotTexture.EncodeToPNG();
            
            // store the screenshot
            request.Screenshot = screenshot;
            
            // cleanup the texture
            Destroy(screenshotTexture);

            // The controller is told of success only after the PNG bytes are on the request.
            controller.HandleRequest(request, "Pass", string.Empty);
            // Only this component is removed; its GameObject stays.
            Destroy(this);
        }
    }
}
