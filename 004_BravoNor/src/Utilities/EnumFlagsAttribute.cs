/*
 * Marks a field with a Unity PropertyAttribute that carries no data of its own.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class EnumFlagsAttribute : PropertyAttribute
    {
    }
}
