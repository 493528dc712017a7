/*
 * Sets the attached camera's orthographic size to half the source height in world units, e.g. 1920
 * / 2 / 100 = 9.6. ExecuteInEditMode makes Awake apply this in the editor too. Clearing
 * FixCameraSize, or having no Camera, leaves the size unchanged.
 */
using UnityEngine;

namespace BravoNor.Game {
    [ExecuteInEditMode]
    public class CameraResizer : MonoBehaviour {
        Camera Camera;

        public float ResourceSourceHeight = 1920f;
        public float ResourceSourceWidth = 1080f;
        public float SpritePixelsToUnits = 100f;

        [HideInInspector]
        public bool FixCameraSize = true;

        public void Awake() {
            Camera = GetComponent<Camera>();
            UpdateCameraOrthographicSize();
        }

        public float GetFixedSize (){
            return (ResourceSourceHeight / 2f) / SpritePixelsToUnits;
        }

        public void UpdateCameraOrthographicSize() {
            if (FixCameraSize && (Camera != null)) {
                Camera.orthographicSize = GetFixedSize();
            }
        }
    }
}
