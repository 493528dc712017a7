// Stand-in for TouchScript's TouchLayer and CameraLayer: the layer through which a camera's touches reach the objects
// it shows; disabling it stops touches (see TouchManagerInstance).
using UnityEngine;

namespace TouchScript.Layers
{
    public abstract class TouchLayer : MonoBehaviour
    {
    }

    public class CameraLayer : TouchLayer
    {
    }
}
