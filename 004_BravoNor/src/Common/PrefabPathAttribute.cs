/*
 * Unity property attribute that stores a Type for the field it marks.
 */
using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class PrefabPathAttribute : PropertyAttribute
    {
        public Type Type;

        public PrefabPathAttribute(Type type)
        {
            Type = type;
        }
    }
}
