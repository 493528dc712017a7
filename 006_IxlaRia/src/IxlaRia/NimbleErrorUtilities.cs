namespace IxlaRia
{
	/// <summary>
	/// Reading the SDK's error answers.
	/// </summary>
	public static class NimbleErrorUtilities
	{
		/// <summary>
		/// No error object, or one holding no error, means success.
		/// </summary>
		public static bool IsSuccess(NimbleBridge_Error error)
		{
			return error == null || error.IsNull();
		}

		public static string ConvertToString(NimbleBridge_Error error)
		{
			return NimbleNexusUtilities.BridgeErrorToString(error);
		}
	}
}
