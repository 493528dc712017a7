// Stand-in for UnityEngine.ScriptableObject: a data object outside the GameObject tree; CreateInstance sends Awake
// and OnEnable, Destroy sends OnDisable and OnDestroy.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = Cloner.CreateInstance<ScriptableObject>(type);
            Lifecycle.ScriptableObjectCreated(instance);
            return instance;
        }
    }
}
