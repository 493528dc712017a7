/*
 * Keeps a lookup of view objects that are not tied to game entities, keyed by NonEntityViewId,
 * with register, remove, and typed or untyped lookup.
 */
using System.Collections.Generic;
using BravoNor.Editor;

namespace BravoNor.Game
{
    public class NonEntityViewMapper
    {
        private readonly Dictionary<NonEntityViewId, ViewObject> ViewMap = new Dictionary<NonEntityViewId, ViewObject>();

        /// <summary>
        /// Returns null when nothing is registered for the id.
        /// </summary>
        public ViewObject GetViewObject(NonEntityViewId viewId)
        {
            ViewMap.TryGetValue(viewId, out var viewObject);
            return viewObject;
        }

        /// <summary>
        /// Throws ViewMapException both when the id is unregistered and when the registered object
        /// is not a T.
        /// </summary>
        public T GetViewObject<T>(NonEntityViewId viewId) where T : class
        {
            if (GetViewObject(viewId) is T viewObject) return viewObject;

            throw new ViewMapException("View not mapped to " + typeof(T) + " for entity " + viewId);
        }

        public void AddViewObject(NonEntityViewId viewId, ViewObject viewObject)
        {
            // The first registration for an id wins and later adds for the same id are ignored, so
            // replacing a view requires RemoveViewObject first.
            if(!ViewMap.ContainsKey(viewId))
            {
                ViewMap.Add(viewId, viewObject);
            }
        }

        public void RemoveViewObject(NonEntityViewId viewId)
        {
            ViewMap.Remove(viewId);
        }
    }
}
