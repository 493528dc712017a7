namespace LanroNix.DraperClient
{
	/// <summary>
	/// The platform store's product page shown inside the app.
	/// </summary>
	public interface IAppStoreView
	{
		void LoadProduct(string productId);

		/// <summary>
		/// False when the page could not be shown.
		/// </summary>
		bool ShowProduct();
	}
}
