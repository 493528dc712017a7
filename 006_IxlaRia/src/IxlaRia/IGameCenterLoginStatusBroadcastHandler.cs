namespace IxlaRia
{
	/// <summary>
	/// The scene object the Game Center plug-in sends its login status changes to.
	/// </summary>
	public interface IGameCenterLoginStatusBroadcastHandler
	{
	}
}
