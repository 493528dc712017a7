/*
 * On Awake, destroys any "ApplicationRoot" object and any AppRoot components left in the scene,
 * then loads the "Application" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BravoNor.Application
{
    public class LoadApplicationScene : MonoBehaviour
    {
        private void Awake()
        {
            var appRootObject = GameObject.Find("ApplicationRoot");
            if (appRootObject != null)
            {
                // Destroy takes effect at the end of the frame, before the new scene replaces this
                // one.
                Destroy(appRootObject);
            }

            var allRoots = FindObjectsOfType<AppRoot>();
            foreach(var r in allRoots)
            {
                Debug.Log(string.Format("Destroying an AppRoot game object that should not exist: {0}", r));
                // Passing the component destroys only the AppRoot component and not the GameObject
                // that holds it.
                Destroy(r);
            }
			
            SceneManager.LoadScene("Application");
        }

        public void LoadIt()
        {
            Debug.Log("LoadApplicationScene.LoadIt called -- Awake should do the trick on its own");   
        }
    }
}
