/*
 * Serializable wrapper that holds one string of persistent data.
 */
using System;

[Serializable]
public struct PersistentDataNode
{
    public string Data;
}
