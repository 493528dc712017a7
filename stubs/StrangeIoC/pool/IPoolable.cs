// Stand-in for StrangeIoC: strange.extensions.pool.api.IPoolable, an object that can be reset and handed out again.
namespace strange.extensions.pool.api
{
	public interface IPoolable
	{
		/// <summary>Puts the object back into its fresh state before it is reused.</summary>
		void Restore();
		void Retain();
		void Release();
		bool retain { get; }
	}
}
