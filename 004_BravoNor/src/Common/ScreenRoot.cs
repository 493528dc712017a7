/*
 * Component put on screen roots to record whether the screen is interactive.
 */
namespace BravoNor.Common
{
    using UnityEngine;

    public class ScreenRoot : MonoBehaviour
    {
        public bool Interactive = false;
    }
}
