/*
 * Builds a new one-entry attribute dictionary on each call, keyed by
 * DraperAttributeNames.DEVICE_TYPE, whose value is DeviceInfoProvider.GetDeviceId() lower-cased
 * with the invariant culture, so the result doesn't vary with device locale.
 */
using System;
using System.Collections.Generic;
using BravoNor.Utilities;

namespace BravoNor.Draper
{
    public class DeviceInfoDraperAttributesProvider : DraperAttributesProviderInterface
    {
        [Inject]
        public DeviceInfoProvider DeviceInfoProvider { private get; set; }

        public virtual Dictionary<string, string> GetAttributes()
        {
            var attributes = new Dictionary<string, string>();

            attributes.Add(
                DraperAttributeNames.DEVICE_TYPE, 
                DeviceInfoProvider.GetDeviceId().ToLowerInvariant()
            );
            
            return attributes;
        }
    }
}
