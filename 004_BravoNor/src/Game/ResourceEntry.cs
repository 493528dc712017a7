/*
 * Pairs a path string with a Unity GameObject resource.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public struct ResourceEntry
    {
        public string Path;
        public GameObject Resource;
    }
}
