/*
 * Destroys its own game object at once in Awake, unless DestroyOnLoad has been turned off.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class ExcludeFromProject : MonoBehaviour
    {
        public bool DestroyOnLoad = true;

        public ExcludeFromProject()
        {
        }

        public void Awake()
        {
            if(DestroyOnLoad)
            {
                Object.DestroyImmediate(gameObject);
            }
        }
    }
}
