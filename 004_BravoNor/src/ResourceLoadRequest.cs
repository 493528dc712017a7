namespace BravoNor
{
    /// <summary>
    /// Handle of an asynchronous load; a canceled request no longer calls back.
    /// </summary>
    public interface ResourceLoadRequest
    {
	void Cancel();

	bool IsCanceled();
    }
}
