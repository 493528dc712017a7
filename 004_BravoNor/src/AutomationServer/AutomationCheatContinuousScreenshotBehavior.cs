using System;
using System.Collections;
using BravoNor.Utilities;
using UnityEngine;
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    using Utilities;

    /// <summary>
    /// Controls the saving of the screen capture
    /// </summary>
    public class AutomationCheatContinuousScreenshotBehavior : MonoBehaviour
    {
        /// <summary>
        /// Older shots are dropped past this count; at one shot every 5 seconds the list covers
        /// about the last 150 seconds.
        /// </summary>
        private const int MAX_NUM_SCREENSHOTS_TO_KEEP = 30;
        private const float NUM_SECONDS_DELAY_BETWEEN_SCREENSHOTS = 5f;

        /// <summary>
        /// Static, so one running capture loop is shared by every instance; setting this false ends
        /// the loop on its next pass.
        /// </summary>
        public static bool TakeScreenshots;
        public static List<string> Screenshots;

        public void StartContinuousScreenshots(AutomationCheatRequest request, AutomationServerController controller)
        {
            // A second start while a loop is running does nothing, so only one loop captures at a
            // time.
            if (TakeScreenshots == false)
            {
                Screenshots = Screenshots ?? new List<string>();
                // Each new run begins with an empty list, dropping shots from earlier runs.
                Screenshots.Clear();
                TakeScreenshots = true;
                StartCoroutine(ScreenshotContinuous(request, controller));
            }
        }

        /// <summary>
        /// The coroutine which captures the screen continuously until its boolean controller is set to false
        /// </summary>
        /// <param name="request"></param>
        /// <param name="controller"></param>
        /// <returns></returns>
        private IEnumerator ScreenshotContinuous(AutomationCheatRequest request, AutomationServerController controller)
        {
            // The flag is checked only once per delay, so stopping can take up to 5 seconds to
            // take effect.
            while (TakeScreenshots)
            {
                // Capture the screen once
                StartCoroutine(CaptureScreen());
        
                // Check screenshot every NUM_SECONDS_DELAY_BETWEEN_SCREENSHOT seconds
                yield return new WaitForSeconds(NUM_SECONDS_DELAY_BETWEEN_SCREENSHOTS);
            }

            // The same request object is reused to answer, with its command changed to report the
            // stop.
            request.Command = AutomationCheatCommandType.StopContinuousScreenshots;
            controller.HandleRequest(request, "Pass", string.Empty);
            Destroy(this);
        }
        

        /// <summary>
        /// The coroutine to capture the screen once
        /// </summary>
        /// <returns></returns>
        private IEnumerator CaptureScreen()
        {
            // Wait until the end of frame before we take the screenshot
            yield return new WaitForEndOfFrame();
            
            // Create a texture that represents the screen image
            Texture2D screenshotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            screenshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenshotTexture.Apply();
            
            // Encode the texture into png format
            byte[] screenshot = screenshotTexture.EncodeToPNG();
            
            // Convert the png to base64
            string base64String = Convert.ToBase64String(screenshot);
            
            // Push back the screenshots and delete the head if needed
            if(Screenshots != null)
            {
                // Removing the oldest before adding keeps the list at no more than the limit,
                // acting as a rolling buffer.
                if (Screenshots.Count >= MAX_NUM_SCREENSHOTS_TO_KEEP)
                {
                    Screenshots.RemoveAt(0);
                }

                try
                {
                    // Store the screenshots
                    Screenshots.Add(base64String);
                }
                catch (Exception e)
                {
                    Debug.Log("Error taking screenshot " + e.Message);
                }
            }
            
            // Cleanup the texture
            Destroy(screenshotTexture);
        }
    }
}
