/*
 * Marker component: when DisableDimming is set, Dimmer leaves this GameObject's renderers out at
 * scrape time.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class DimmerOverride : MonoBehaviour
    {
        public bool DisableDimming;
    }
}
