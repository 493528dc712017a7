/*
 * Returns the runtime platform that Unity reports. The method is virtual, so a subclass can return
 * a different platform.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace BravoNor
{
    [ExcludeFromCodeCoverage]
    public class PlatformDecider
    {
        public virtual RuntimePlatform GetPlatform()
        {
            return UnityEngine.Application.platform;
        }
    }
}
