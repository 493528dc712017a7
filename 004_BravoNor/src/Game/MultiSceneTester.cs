/*
 * Empties its own transform. DestroyImmediate removes each child at once, so index 0 always
 * reaches the next child and the loop ends when none are left.
 */
using BravoNor.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BravoNor.Game
{
    [RequireComponent(typeof(ExcludeFromProject))]
    public class MultiSceneTester : MonoBehaviour
    {
        [HideInInspector]
        public string SceneName = string.Empty;

        public void ClearCurrentScene()
        {
            while (transform.childCount > 0)
            {
                DestroyImmediate(transform.GetChild(0).gameObject);
            }
        }
    }
}
