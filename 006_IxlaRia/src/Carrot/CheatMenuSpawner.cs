using UnityEngine;

namespace Carrot {
    /// <summary>
    /// Opens the cheat menu: instantiates the menu prefab under this object. The menu's quit
    /// button destroys the instance, so the next call spawns a fresh one; while one is open,
    /// another call does nothing.
    /// </summary>
    [AddComponentMenu("Carrot/Cheats/Cheat Menu Spawner")]
    public class CheatMenuSpawner : MonoBehaviour {

        [SerializeField]
        private GameObject CheatMenuPrefab;

        private GameObject SpawnedMenu;

        public void SpawnCheatMenu() {
            if (SpawnedMenu != null || CheatMenuPrefab == null) {
                return;
            }

            SpawnedMenu = Instantiate(CheatMenuPrefab);
            SpawnedMenu.transform.SetParent(transform, false);
        }
    }
}
