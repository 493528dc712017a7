/*
 * Returns Unity's SystemInfo operating system description and device model strings exactly as
 * Unity reports them.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class UnitySystemInfoProvider : SystemInfoProvider
    {
	public string GetOperatingSystemVersion()
	{
	    return SystemInfo.operatingSystem;
	}

	public string GetDeviceModel()
	{
	    return SystemInfo.deviceModel;
	}
    }
}
