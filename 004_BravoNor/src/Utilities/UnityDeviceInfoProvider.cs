/*
 * Supplies a device identifier taken from the device model string that Unity reports.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
	public class UnityDeviceInfoProvider : DeviceInfoProvider
	{
		public UnityDeviceInfoProvider() : base()
		{

		}

		#region API

		public string GetDeviceId()
		{
			return SystemInfo.deviceModel;
		}

		#endregion
	}
}
