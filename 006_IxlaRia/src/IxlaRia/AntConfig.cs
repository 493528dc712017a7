namespace IxlaRia
{
	/// <summary>
	/// The social features' run-time settings: whether they are on, and whether the app is in a
	/// soft restart after an identity change.
	/// </summary>
	public class AntConfig
	{
		public bool SocialSystemEnabled { get; set; }

		public bool IsAppSoftRestarting { get; set; }
	}
}
