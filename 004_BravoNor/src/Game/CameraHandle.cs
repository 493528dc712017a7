/*
 * Wraps a camera so a caller can zoom it by orthographic size and local position until it releases
 * the handle; after Release both update methods do nothing, while the world position and the size
 * fixed at construction stay readable.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CameraHandle
    {
        readonly Camera Camera;
        readonly float DesiredSize;
        bool IsActive = true;

        public CameraHandle( Camera camera, float desiredSize )
        {
            Camera = camera;
            DesiredSize = desiredSize;
        }

        public void Release()
        {
            IsActive = false;
        }

        public void UpdateZoomSize( float size )
        {
            if( IsActive ) {
                Camera.orthographicSize = size;
            }
        }

        public void UpdateZoomPosition( Vector3 position )
        {
            if( IsActive ) {
                Camera.transform.localPosition = position;
            }
        }

        public Vector3 GetPosition()
        {
            return Camera.transform.position;
        }

        public float GetDesiredSize()
        {
            return DesiredSize;
        }
    }
}
