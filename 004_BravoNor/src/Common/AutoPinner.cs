/*
 * Pins a managed object in place for native access and converts implicitly to its address.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace BravoNor.Common
{
    public class AutoPinner : IDisposable
    {
        private GCHandle PinnedArray;

        public AutoPinner(object managedObject)
        {
            // The garbage collector cannot move the object until Dispose frees this handle, so use
            // the pinner in a using block.
            PinnedArray = GCHandle.Alloc(managedObject, GCHandleType.Pinned);
        }

        public void Dispose()
        {
            PinnedArray.Free();
        }

        public static implicit operator IntPtr(AutoPinner autoPinner)
        {
            return autoPinner.PinnedArray.AddrOfPinnedObject();
        }
    }
}
