/*
 * Shakes the main camera. ShakeScreen stores the parameters and arms the effect. Each Update then
 * jitters the camera within a circle of the current magnitude until TimeLeft runs out, and finally
 * resets the camera's x and y to zero.
 */
namespace BravoNor.Common
{
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class ScreenShaker : View
    {
        private float TimeLeft;
        private float Magnitude;
        private float Decay;
        private bool IsShaking;

        public void ShakeScreen(ShakeData data)
        {
            this.TimeLeft = data.Time;
            this.Magnitude = data.Magnitude;
            this.Decay = data.Decay;
            this.IsShaking = true;
        }

        public void Update()
        {
            if (!this.IsShaking)
            {
                return;
            }

            if (this.TimeLeft > 0)
            {
                Vector2 offset = UnityEngine.Random.insideUnitCircle * this.Magnitude;

                Camera.main.transform.position =
                    new Vector3(offset.x, offset.y, Camera.main.transform.position.z);

                this.TimeLeft -= UnityEngine.Time.deltaTime;
                // Magnitude shrinks by the Decay fraction every frame; for example, 1.0 with Decay
                // 0.1 becomes 0.9, then 0.81.
                this.Magnitude -= this.Magnitude * Decay;
            }
            else
            {
                Camera.main.transform.position =
                    new Vector3(0, 0, Camera.main.transform.position.z);

                this.IsShaking = false;
            }
        }
    }
}
