/*
 * Base for debug entries whose content is a list of prebuilt UI objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Utilities
{
    public abstract class CanvasComponentDebugEntryNode : DebugEntryNode
    {
        public abstract IList<GameObject> GetObjects();
    }
}
