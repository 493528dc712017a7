/*
 * Component holding a tutorial's message ids and tap delay, filled on the prefab.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Store
{
    public class MessageList : MonoBehaviour
    {
        public float TapDelay;
        public List<string> MessageIds = new List<string>();
    }
}
