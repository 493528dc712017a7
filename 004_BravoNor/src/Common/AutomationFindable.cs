/*
 * Tags a GameObject with an inspector-set identifier string.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class AutomationFindable : MonoBehaviour
    {
        public string AutomationId;
    }
}
