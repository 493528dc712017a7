namespace LanroNix.DraperClient
{
	/// <summary>
	/// Called when a shown ad is gone; true when the player clicked it.
	/// </summary>
	public delegate void ShowCompletedDelegate(bool wasClicked);
}
