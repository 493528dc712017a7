using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Sets Object rotation to whatever value is set in RotationValue every LateUpdate.
    /// </summary>
    public class ForcedRotationSetter : MonoBehaviour
    {
        public Vector3 RotationValue;

        public ForcedRotationSetter()
        {
        }

        /// <summary>
        /// LateUpdate runs after animation and other Updates, so this rotation wins each frame.
        /// </summary>
        private void LateUpdate()
        {
            // Clearing local angles first leaves only RotationValue applied in world space,
            // whatever the parent does.
            transform.localEulerAngles = Vector3.zero;
            transform.eulerAngles = RotationValue;
        }
    }
}
