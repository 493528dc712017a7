/*
 * Builds a slash-separated name path from a parent GameObject down to a descendant.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class GameObjectPathUtility
    {
        public GameObjectPathUtility()
        {
        }

        public static GameObjectPathUtility GetInstance()
        {
            return new GameObjectPathUtility();
        }

        /// <summary>
        /// Walks up from the child, adding each ancestor's name in front, and stops at parent or
        /// the scene root. For A/B/C with parent A and child C, the result is "B/C". The same
        /// object gives "".
        /// </summary>
        public virtual string GetRelativePath(GameObject parent, GameObject child)
        {
            if (child == parent)
            {
                return string.Empty;
            }

            string path = child.name;
            // If child is not under parent, the loop runs to the root, so the path starts from the
            // top-level object.
            for (Transform p = child.transform.parent; p != null && p != parent.transform; p = p.transform.parent)
            {
                path = p.name + "/" + path;
            }

            return path;
        }
    }
}
