using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IxlaRia
{
	/// <summary>
	/// Helpers around the identity service: error text, the Facebook login state and the
	/// description names of enum values.
	/// </summary>
	public static class NimbleNexusUtilities
	{
		[DllImport("NimbleCInterface")]
		private static extern int NimbleBridge_Facebook2_getState();

		public static string BridgeErrorToString(NimbleBridge_Error error)
		{
			if (error == null || error.IsNull())
			{
				return "no error";
			}
			string text = string.Format("[{0}] code {1}: {2}", error.GetDomain(), error.GetCode(), error.GetReason());
			NimbleBridge_Error cause = error.GetCause();
			if (!cause.IsNull())
			{
				text += " (cause: " + BridgeErrorToString(cause) + ")";
			}
			return text;
		}

		/// <summary>
		/// The login state of the Facebook service given.
		/// </summary>
		public static NimbleBridge_Facebook2.State GetState(NimbleBridge_Facebook2 facebookService)
		{
			return (NimbleBridge_Facebook2.State)NimbleBridge_Facebook2_getState();
		}

		/// <summary>
		/// The [Description] of the enum value, or its name when it has none.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			string name = value.ToString();
			FieldInfo field = value.GetType().GetField(name);
			if (field != null)
			{
				DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
				if (description != null)
				{
					return description.Description;
				}
			}
			return name;
		}
	}
}
